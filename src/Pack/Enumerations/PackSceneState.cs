/*
 * Pack screen states, from moving in through idle to moving out.
 */
namespace Assets.Scripts.Pack.Enumerations
{
    public enum PackSceneState
    {
        Undefined,
        MovingIn,
        Idle,
        MovingOut,
        MovingOutCompleted
    }
}
