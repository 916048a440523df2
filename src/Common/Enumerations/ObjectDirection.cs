/*
 * The four directions an object can face or move in.
 */
namespace Assets.Scripts.Common.Enumerations
{
    public enum ObjectDirection
    {
        Up,
        Down,
        Left,
        Right
    }
}
