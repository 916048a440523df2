/*
 * Describes how the reload and undo buttons enter the level screen. Each property reads the
 * camera's top-left corner at call time and returns a new InitializationConfiguration. That
 * configuration has a start point above the screen, an end point just inside it, and a shadow
 * scaled to 0.43.
 */
namespace Assets.Scripts.Level.Configurations
{
    using Assets.Scripts.Common.Models;
    using Assets.Scripts.Common.Services;
    using Assets.Scripts.Constants;
    using UnityEngine;

    public class LevelButtonConfiguration
    {
        public static InitializationConfiguration ButtonReload
        {
            get
            {
                // The start is 2 units above the top edge and the end is 0.55 below it, so the
                // button slides down into place. Sitting 0.55 from the left edge puts reload first
                // in the row.
                Vector3 leftTop = ScreenService.GetLeftTop();
                var configuration = new InitializationConfiguration
                    {
                        PositionStart = new Vector3(leftTop.x + 0.55f, leftTop.y + 2f),
                        PositionEnd = new Vector3(leftTop.x + 0.55f, leftTop.y - 0.55f),
                        Delay = 0f,
                        Prefab = "Prefabs/Buttons/level_button_reload",
                        Tag = BlockTags.Button,
                        Name = "level_button_reload",
                        HasShadow = true,
                        ShadowPrefab = "prefabs/buttons/button_menu_shadow",
                        ShadowScale = new Vector3(0.43f, 0.43f)
                    };

                return configuration;
            }
        }

        public static InitializationConfiguration ButtonUndo
        {
            get
            {
                // Same layout as reload, shifted right by one unit. For example, a left edge of
                // -2.8125 puts reload at x = -2.2625 and undo at x = -1.2625.
                Vector3 leftTop = ScreenService.GetLeftTop();
                var configuration = new InitializationConfiguration
                    {
                        PositionStart = new Vector3(leftTop.x + 1.55f, leftTop.y + 2f),
                        PositionEnd = new Vector3(leftTop.x + 1.55f, leftTop.y - 0.55f),
                        Delay = 0f,
                        Prefab = "Prefabs/Buttons/level_button_undo",
                        Tag = BlockTags.Button,
                        Name = "level_button_undo",
                        HasShadow = true,
                        ShadowPrefab = "prefabs/buttons/button_menu_shadow",
                        ShadowScale = new Vector3(0.43f, 0.43f)
                    };

                return configuration;
            }
        }
    }
}
