/*
 * Resource paths of the prefabs for grid blocks, level buttons, level states and menu buttons,
 * loaded through Resources.Load relative to a Resources folder.
 */
namespace Assets.Scripts.Constants
{
    public class PrefabsBlocks
    {
        // Blocks.
        public static string SquareBlue = "Prefabs/square_blue";
        public static string SquareGreen = "Prefabs/square_green";
        public static string SquareRed = "Prefabs/square_red";
        public static string SquareYellow = "Prefabs/square_yellow";
        /// <summary>
        /// Same path as SquareBlue. LevelBlockInitializerService compares a block's Color against
        /// this value, so any block whose color path is the blue square is tagged as a wall and
        /// gets a shadow.
        /// </summary>
        public static string SquareWall = "Prefabs/square_blue";
        public static string SquareShadow = "Prefabs/square_shadow";

        // Level - Buttons
        public static string ReloadButton = "Prefabs/level_button_reload";
        public static string UndoButton = "Prefabs/level_button_undo";

        /// <summary>
        /// One prefab per level state: locked, not completed, completed, and completed perfect.
        /// </summary>
        public static string LevelLocked = "Prefabs/level_button_locked";
        public static string LevelNotcompleted = "Prefabs/level_button_notcompleted";
        public static string LevelCompleted = "Prefabs/level_button_completed";
        public static string LevelCompletedPerfect = "Prefabs/level_button_completed_perfect";

        /// <summary>
        /// The same path that LevelMovesConfiguration writes out itself when the moves left fall
        /// below zero.
        /// </summary>
        public static string MovesOver = "Prefabs/level_button_moves_over";
        
        // Menu - Buttons
        public static string ButtonPlay = "Prefabs/menu_button_play";

        /// <summary>
        /// Each menu button has a disabled path alongside its enabled one.
        /// </summary>
        public static string ButtonAchiDisabled = "Prefabs/menu_button_achievements_disabled";
        public static string ButtonAchi = "Prefabs/menu_button_achevements";

        public static string ButtonHighScoresDisabled = "Prefabs/menu_high_scores_disabled";
        public static string ButtonHighScores = "Prefabs/menu_high_scores";

        public static string ButtonGooglePlayDisabled = "Prefabs/menu_google_play_disabled";
        public static string ButtonGooglePlay = "Prefabs/menu_google_play";
    }
}
