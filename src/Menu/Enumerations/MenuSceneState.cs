/*
 * Menu screen states, from idle to moving out and completed.
 */
namespace Assets.Scripts.Menu.Enumerations
{
    public enum MenuSceneState
    {
        Undefined,
        Idle,
        MovingOut,
        MovingOutCompleted
    }
}
