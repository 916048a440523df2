/*
 * Level-scene subtype of the shared shrink effect, which LevelButtonComponent adds to level
 * buttons when they are touched.
 */
namespace Assets.Scripts.Level.Components
{
    using Assets.Scripts.Common.Components;

    public class LevelShrinkComponent : AbstractShrinkComponent
    {
    }
}
