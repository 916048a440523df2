/*
 * Two senses of rotation for an object: forward or backward.
 */
namespace Assets.Scripts.Common.Enumerations
{
    public enum ObjectRotationDirection
    {
        Forward,
        Backward
    }
}
