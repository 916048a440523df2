/*
 * Pack screen actions, with Undefined as the default zero value.
 */
namespace Assets.Scripts.Pack.Enumerations
{
    public enum PackSceneAction
    {
        Undefined,
        Previous,
        Next,
        Select,
        Back
    }
}
