/*
 * Level screen actions, with Undefined as the default zero value.
 */
namespace Assets.Scripts.Level.Enumerations
{
    public enum LevelSceneAction
    {
        Undefined,
        Next,
        Reload,
        Undo,
        Back
    }
}
