/*
 * Spawn settings for the three menu decorations, the logo and two glows. All drop from above to
 * (0, 5.5) and share the Decoration tag. They differ in z (0, 1 and 2), which layers them in
 * depth, and in delay (0, 0.1 and 0.2), so they start one after another.
 */
using Assets.Scripts.Common.Models;
using UnityEngine;
using Assets.Scripts.Menu.Constants;

namespace Assets.Scripts.Menu.Configurations
{
    public class MenuDecorationConfiguration
    {
        /// <summary>
        /// The instance constructor does nothing; every member is static.
        /// </summary>
        public MenuDecorationConfiguration()
        {}

        /// <summary>
        /// Falls 4.5 units, from y = 10 to y = 5.5, with no delay.
        /// </summary>
        public static InitializationConfiguration DecorationLogo
        {
            get
            {
                var model = new InitializationConfiguration
                {
                    PositionStart = new Vector3(0, 10, 0),
                    PositionEnd = new Vector3(0, 5.5f, 0),
                    Delay = 0f,
                    Tag = "Decoration",
                    Name = "menu_decoration_logo",
                    Prefab = MenuPrefabs.DecorationLogo,
                };

                return model;
            }
        }

        /// <summary>
        /// Starts higher than the logo, at y = 12, so it falls 6.5 units and starts 0.1 later.
        /// </summary>
        public static InitializationConfiguration DecorationGlowLight
        {
            get
            {
                var model = new InitializationConfiguration
                {
                    PositionStart = new Vector3(0, 12, 1),
                    PositionEnd = new Vector3(0, 5.5f, 1),
                    Delay = 0.1f,
                    Tag = "Decoration",
                    Name = "menu_decoration_glow_light",
                    Prefab = MenuPrefabs.DecorationGlowLight,
                };

                return model;
            }
        }

        /// <summary>
        /// Same path as the light glow but one unit further along z and delayed another 0.1.
        /// </summary>
        public static InitializationConfiguration DecorationGlowDark
        {
            get
            {
                var model = new InitializationConfiguration
                {
                    PositionStart = new Vector3(0, 12, 2),
                    PositionEnd = new Vector3(0, 5.5f, 2),
                    Delay = 0.2f,
                    Tag = "Decoration",
                    Name = "menu_decoration_glow_dark",
                    Prefab = MenuPrefabs.DecorationGlowDark,
                };

                return model;
            }
        }
    }
}
