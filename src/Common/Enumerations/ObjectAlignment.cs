/*
 * Two ways an object can be aligned: centered, or at the top.
 */
namespace Assets.Scripts.Common.Enumerations
{
    public enum ObjectAlignment
    {
        Center,
        Top
    }
}
