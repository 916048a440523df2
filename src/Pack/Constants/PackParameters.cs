/*
 * Speed given to the PositionComponent of each pack level tile when it moves in or out.
 */
namespace Assets.Scripts.Pack.Constants
{
    public class PackParameters
    {
        public const float AnimationSpeed = 20f;
    }
}
