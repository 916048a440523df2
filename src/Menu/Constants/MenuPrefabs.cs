/*
 * Resources paths for menu prefabs, relative to a Resources folder and without extension as
 * Resources.Load expects. Buttons live under prefabs/buttons, the logo under prefabs/texts and the
 * glows under prefabs/effects.
 */
namespace Assets.Scripts.Menu.Constants
{
    public class MenuPrefabs
    {
        public const string ButtonPlay = "prefabs/buttons/button_menu_play";
        public const string ButtonEdit = "prefabs/buttons/button_menu_edit";
        public const string ButtonFacebook = "prefabs/buttons/button_menu_facebook";
        public const string ButtonTwitter = "prefabs/buttons/button_menu_twitter";
        public const string ButtonGooglePlus = "prefabs/buttons/button_menu_googleplus";
        public const string ButtonAchievements = "prefabs/buttons/button_menu_achievements";
        public const string ButtonAchievementsDisabled = "prefabs/buttons/button_menu_achievements_disabled";
        /// <summary>
        /// MenuButtonConfiguration takes both high scores prefabs from PrefabsBlocks, not from this
        /// class.
        /// </summary>
        public const string ButtonHighScoresDisabled = "prefabs/buttons/button_menu_high_scores_disabled";
        /// <summary>
        /// One shadow prefab serves every button, scaled per button in the configuration.
        /// </summary>
        public const string ButtonShadow = "prefabs/buttons/button_menu_shadow";

        public const string DecorationLogo = "prefabs/texts/logo_main_front";
        public const string DecorationGlowLight = "prefabs/effects/glow_beta_blue_light";
        public const string DecorationGlowDark = "prefabs/effects/glow_beta_blue_dark";
    }
}
