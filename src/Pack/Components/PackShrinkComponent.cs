/*
 * The pack screen's own AbstractShrinkComponent type, which PackButtonComponent checks for before
 * adding one.
 */
using Assets.Scripts.Common.Components;

namespace Assets.Scripts.Pack.Components
{
    public class PackShrinkComponent : AbstractShrinkComponent
    {
    }
}
