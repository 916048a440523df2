/*
 * Compile-time constant names of the main menu button objects. Unlike the static fields in
 * BlockTags, these can appear in switch case labels.
 */
namespace Assets.Scripts.Constants
{
    public class MainMenuNames
    {
        public const string ButtonPlay = "menu_button_play";
        public const string ButtonEdit = "menu_button_edit";
        public const string ButtonAchievements = "menu_button_achevements";
        public const string ButtonHighScores = "menu_high_scores";
    }
}
