/*
 * Creates the pack screen's previous and next buttons from PackButtonConfiguration and later sends
 * them out using the same configurations. The created objects are not returned to the caller.
 */
using Assets.Scripts.Common.Services;
using Assets.Scripts.Pack.Configurations;

namespace Assets.Scripts.Pack.Services
{
    public class PackButtonInitializerService : AbstractInitializerService
    {
        public static void InitializeMenuButtons()
        {
            Initialize(PackButtonConfiguration.ButtonPrevious);
            Initialize(PackButtonConfiguration.ButtonNext);
        }
        
        public static void MoveOutMenuButtons()
        {
            MoveOut(PackButtonConfiguration.ButtonPrevious);
            MoveOut(PackButtonConfiguration.ButtonNext);
        }
    }
}
