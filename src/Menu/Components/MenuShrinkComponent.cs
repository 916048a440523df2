/*
 * Menu shrink effect that adds nothing to AbstractShrinkComponent; MenuButtonComponent attaches it
 * on touch start.
 */
using Assets.Scripts.Common.Components;

namespace Assets.Scripts.Menu.Components
{
    public class MenuShrinkComponent : AbstractShrinkComponent
    {
        public MenuShrinkComponent() : base()
        {
        }
    }
}
