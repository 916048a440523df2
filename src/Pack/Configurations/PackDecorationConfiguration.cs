/*
 * Describes the pack screen's logo and two glows, returning a new configuration on each read. The
 * glows drop from y 12 and the logo from y 10, all to y 5.5. They sit at z 0, 1 and 2. The glows
 * are staggered with delays of 0.1 and 0.2, and the logo sets no delay.
 */
using Assets.Scripts.Common.Models;
using UnityEngine;

namespace Assets.Scripts.Pack.Configurations
{
    public class PackDecorationConfiguration
    {
        /// <summary>
        /// Read each time DecorationLogo is evaluated, so it must be set before that getter runs.
        /// PackDecorationInitializerService.SetPackLogo sets it from the current pack.
        /// </summary>
        public static string DecorationLogoPrefab = "Prefabs/Texts/logo_pack_001";

        public static InitializationConfiguration DecorationLogo
        {
            get
            {
                var config = new InitializationConfiguration
                {
                    PositionStart = new Vector3(0, 10f, 0f),
                    PositionEnd = new Vector3(0, 5.5f, 0f),
                    Tag = "Decoration",
                    Name = "pack_decoration_logo",
                    Prefab = DecorationLogoPrefab
                };

                return config;
            }
        }

        public static InitializationConfiguration DecorationGlowLight
        {
            get
            {
                var config = new InitializationConfiguration
                {
                    PositionStart = new Vector3(0f, 12f, 1f),
                    PositionEnd = new Vector3(0f, 5.5f, 1f),
                    Tag = "Decoration",
                    Name = "pack_decoration_glow_light",
                    Delay = 0.1f,
                    Prefab = "prefabs/effects/glow_beta_blue_light"
                };

                return config;
            }
        }

        public static InitializationConfiguration DecorationGlowDark
        {
            get
            {
                var config = new InitializationConfiguration
                {
                    PositionStart = new Vector3(0f, 12f, 2f),
                    PositionEnd = new Vector3(0f, 5.5f, 2f),
                    Tag = "Decoration",
                    Name = "pack_decoration_glow_dark",
                    Delay = 0.2f,
                    Prefab = "prefabs/effects/glow_beta_blue_dark"
                };

                return config;
            }
        }
    }
}
