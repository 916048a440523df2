/*
 * Brings the level's reload and undo buttons in or out through the shared initializer base, reload
 * first.
 */
using Assets.Scripts.Common.Services;
using Assets.Scripts.Level.Configurations;

namespace Assets.Scripts.Level.Services
{
    public class LevelButtonInitializerService : AbstractInitializerService
    {
        public static void Initialize()
        {
            Initialize(LevelButtonConfiguration.ButtonReload);
            Initialize(LevelButtonConfiguration.ButtonUndo);
        }

        public static void MoveOut()
        {
            MoveOut(LevelButtonConfiguration.ButtonReload);
            MoveOut(LevelButtonConfiguration.ButtonUndo);
        }
    }
}
