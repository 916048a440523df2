using Assets.Scripts.Common.Services;
using Assets.Scripts.Pack.Configurations;

namespace Assets.Scripts.Pack.Services
{
    public class PackButtonInitializerService : AbstractInitializerService
    {
        /// <summary>
        /// Builds both navigation buttons on every call.
        /// </summary>
        public static void InitializeMenuButtons()
        {
            Initialize(PackButtonConfiguration.ButtonPreviuous);
            Initialize(PackButtonConfiguration.ButtonNext);
        }
        
        public static void MoveOutMenuButtons()
        {
            MoveOut(PackButtonConfiguration.ButtonPreviuous);
            MoveOut(PackButtonConfiguration.ButtonNext);
        }
    }
}
