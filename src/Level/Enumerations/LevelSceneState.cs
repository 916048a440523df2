/*
 * Level screen states, from initializing and moving in, through idle play, to moving out.
 */
namespace Assets.Scripts.Level.Enumerations
{
    public enum LevelSceneState
    {
        Undefined,
        Initializing,
        MovingIn,
        MovingInCompleted,
        Idle,
        Moving,
        Reload,
        Undo,
        Back,
        Solved,
        MovingOut,
        MovingOutCompleted
    }
}
