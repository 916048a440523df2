/*
 * Holds the spawn settings for every menu button as static properties. Each one builds a fresh
 * InitializationConfiguration on every read, so callers can change what they get. Buttons move
 * from an outer start point to an end point in three waves by Delay: Play and Edit at 0,
 * Achievements and High Scores at 0.25, and the three social buttons at 0.5. All share the Button
 * tag and one shadow prefab. The large buttons use a 1.2 shadow scale and the social ones 0.6, and
 * enabled and disabled variants differ only in prefab and name.
 */
using Assets.Scripts.Common.Models;
using Assets.Scripts.Constants;
using Assets.Scripts.Menu.Constants;
using UnityEngine;

namespace Assets.Scripts.Menu.Configurations
{
    public static class MenuButtonConfiguration
    {
        /// <summary>
        /// Upper-left slot: starts at x = -7 and ends at x = -2, moving 5 units inward along y = 1.
        /// </summary>
        public static InitializationConfiguration ButtonPlay
        {
            get
            {
                // A new object per read, so changing one result does not affect later reads.
                var model = new InitializationConfiguration
                {
                    PositionStart = new Vector3(-7, 1),
                    PositionEnd = new Vector3(-2, 1),
                    Delay = 0f,
                    Prefab = MenuPrefabs.ButtonPlay,
                    Tag = BlockTags.Button,
                    Name = "menu_button_play",

                    HasShadow = true,
                    ShadowPrefab = MenuPrefabs.ButtonShadow,
                    ShadowScale = new Vector3(1.2f, 1.2f),
                };

                return model;
            }
        }

        /// <summary>
        /// Mirror of ButtonPlay on the same row: starts at x = 7 and ends at x = 2.
        /// </summary>
        public static InitializationConfiguration ButtonEdit
        {
            get
            {
                var model = new InitializationConfiguration
                {
                    PositionStart = new Vector3(7, 1),
                    PositionEnd = new Vector3(2, 1),
                    Delay = 0f,
                    Prefab = MenuPrefabs.ButtonEdit,
                    Tag = BlockTags.Button,
                    Name = "menu_button_edit",

                    HasShadow = true,
                    ShadowPrefab = MenuPrefabs.ButtonShadow,
                    ShadowScale = new Vector3(1.2f, 1.2f)
                };

                return model;
            }
        }

        /// <summary>
        /// Lower-left slot at y = -3, four units below the top row, shared in full with the
        /// disabled variant except prefab and name.
        /// </summary>
        public static InitializationConfiguration ButtonAchievements
        {
            get
            {
                var model = new InitializationConfiguration
                {
                    PositionStart = new Vector3(-7, -3),
                    PositionEnd = new Vector3(-2, -3),
                    Delay = 0.25f,
                    Prefab = MenuPrefabs.ButtonAchievements,
                    Tag = BlockTags.Button,
                    Name = "menu_button_achevements",

                    HasShadow = true,
                    ShadowPrefab = MenuPrefabs.ButtonShadow,
                    ShadowScale = new Vector3(1.2f, 1.2f),
                };

                return model;
            }
        }

        /// <summary>
        /// Same position, delay and shadow as ButtonAchievements, so either one fills the
        /// lower-left slot.
        /// </summary>
        public static InitializationConfiguration ButtonAchievementsDisabled
        {
            get
            {
                var model = new InitializationConfiguration
                {
                    PositionStart = new Vector3(-7, -3),
                    PositionEnd = new Vector3(-2, -3),
                    Delay = 0.25f,
                    Prefab = MenuPrefabs.ButtonAchievementsDisabled,
                    Tag = BlockTags.Button,
                    Name = "menu_button_achevements_disabled",

                    HasShadow = true,
                    ShadowPrefab = MenuPrefabs.ButtonShadow,
                    ShadowScale = new Vector3(1.2f, 1.2f),
                };

                return model;
            }
        }

        /// <summary>
        /// Lower-right slot mirroring achievements; its prefab path comes from PrefabsBlocks rather
        /// than MenuPrefabs.
        /// </summary>
        public static InitializationConfiguration ButtonHighScores
        {
            get
            {
                var model = new InitializationConfiguration
                {
                    PositionStart = new Vector3(7, -3),
                    PositionEnd = new Vector3(2, -3),
                    Delay = 0.25f,
                    Prefab = PrefabsBlocks.ButtonHighScores,
                    Tag = BlockTags.Button,
                    Name = "menu_high_scores",

                    HasShadow = true,
                    ShadowPrefab = MenuPrefabs.ButtonShadow,
                    ShadowScale = new Vector3(1.2f, 1.2f),
                };

                return model;
            }
        }

        /// <summary>
        /// Disabled high scores also takes its prefab from PrefabsBlocks and matches the enabled
        /// button's movement.
        /// </summary>
        public static InitializationConfiguration ButtonHighScoresDisabled
        {
            get
            {
                var model = new InitializationConfiguration
                {
                    PositionStart = new Vector3(7, -3),
                    PositionEnd = new Vector3(2, -3),
                    Delay = 0.25f,
                    Prefab = PrefabsBlocks.ButtonHighScoresDisabled,
                    Tag = BlockTags.Button,
                    Name = "menu_high_scores_disabled",

                    HasShadow = true,
                    ShadowPrefab = MenuPrefabs.ButtonShadow,
                    ShadowScale = new Vector3(1.2f, 1.2f),
                };

                return model;
            }
        }

        /// <summary>
        /// Social row: the three buttons sit 2 units apart at x = -2, 0 and 2, and each rises 1.7
        /// units from y = -9 to y = -7.3.
        /// </summary>
        public static InitializationConfiguration ButtonFacebook
        {
            get
            {
                // Its shadow scale of 0.6 is half that of the large buttons, in line with the
                // smaller social buttons.
                var model = new InitializationConfiguration
                {
                    PositionStart = new Vector3(-2, -9),
                    PositionEnd = new Vector3(-2, -7.3f),
                    Delay = 0.5f,
                    Prefab = MenuPrefabs.ButtonFacebook,
                    Tag = BlockTags.Button,
                    Name = "menu_button_facebook",

                    HasShadow = true,
                    ShadowPrefab = MenuPrefabs.ButtonShadow,
                    ShadowScale = new Vector3(0.6f, 0.6f)
                };

                return model;
            }
        }

        /// <summary>
        /// Centre of the social row, sharing its 0.5 delay and path length with Facebook and Google
        /// Plus.
        /// </summary>
        public static InitializationConfiguration ButtonTwitter
        {
            get
            {
                var model = new InitializationConfiguration
                {
                    PositionStart = new Vector3(0, -9),
                    PositionEnd = new Vector3(0, -7.3f),
                    Delay = 0.5f,
                    Prefab = MenuPrefabs.ButtonTwitter,
                    Tag = BlockTags.Button,
                    Name = "menu_button_twitter",

                    HasShadow = true,
                    ShadowPrefab = MenuPrefabs.ButtonShadow,
                    ShadowScale = new Vector3(0.6f, 0.6f)
                };

                return model;
            }
        }

        /// <summary>
        /// Right end of the social row at x = 2, last of the three in the 0.5 wave.
        /// </summary>
        public static InitializationConfiguration ButtonGooglePlus
        {
            get
            {
                var model = new InitializationConfiguration
                {
                    PositionStart = new Vector3(2, -9),
                    PositionEnd = new Vector3(2, -7.3f),
                    Delay = 0.5f,
                    Prefab = MenuPrefabs.ButtonGooglePlus,
                    Tag = BlockTags.Button,
                    Name = "menu_button_googleplus",

                    HasShadow = true,
                    ShadowPrefab = MenuPrefabs.ButtonShadow,
                    ShadowScale = new Vector3(0.6f, 0.6f)
                };

                return model;
            }
        }
    }
}
