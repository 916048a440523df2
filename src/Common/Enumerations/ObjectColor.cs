/*
 * Object colors, with Undefined as the default zero value.
 */
namespace Assets.Scripts.Common.Enumerations
{
    public enum ObjectColor
    {
        Undefined,
        Blue,
        Green,
        Red,
        Yellow
    }
}
