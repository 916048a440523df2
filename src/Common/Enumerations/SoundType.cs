/*
 * Sound kinds, with Undefined as the default zero value.
 */
namespace Assets.Scripts.Common.Enumerations
{
    public enum SoundType
    {
        Undefined,
        Click
    }
}
