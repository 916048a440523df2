/*
 * Holds one tuning constant, the animation speed for menu buttons, set to 20.
 */
namespace Assets.Scripts.Menu.Constants
{
    public class ButtonParameters
    {
        public const float AnimationSpeed = 20f;
    }
}
