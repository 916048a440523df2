/*
 * Actions the menu screen can request; Undefined is the default value.
 */
namespace Assets.Scripts.Menu.Enumerations
{
    public enum MenuSceneAction
    {
        Undefined,
        None,
        Play,
        Facebook,
        Twitter,
        GooglePlus
    }
}
