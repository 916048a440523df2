/*
 * Builds the configuration for the moves counter at the top right of the level screen. It picks a
 * prefab whose name carries the number of moves left, read at each get.
 */
namespace Assets.Scripts.Level.Configurations
{
    using Assets.Scripts.Common.Models;
    using Assets.Scripts.Common.Services;
    using Assets.Scripts.Level.Services;
    using UnityEngine;

    public class LevelMovesConfiguration
    {
        public static InitializationConfiguration Moves
        {
            get
            {
                Vector3 rightTop = ScreenService.GetRightTop();
                int moves = LevelMovesStateService.GetMovesLeft();

                // Counts of zero or more map to a numbered prefab: 3 gives
                // "Prefabs/Moves/level_button_moves_3", so a prefab must exist for each reachable
                // count. Any negative count uses the moves-over prefab.
                string moveUrl = moves >= 0
                                     ? string.Format("{0}{1}", "Prefabs/Moves/level_button_moves_", moves)
                                     : "Prefabs/Moves/level_button_moves_over";

                // Mirrors the level buttons' layout from the right edge. Delay is not set here.
                var configuration = new InitializationConfiguration
                    {
                        PositionStart = new Vector3(rightTop.x - 0.55f, rightTop.y + 2f),
                        PositionEnd = new Vector3(rightTop.x - 0.55f, rightTop.y - 0.55f),
                        Prefab = moveUrl,
                        Tag = "Moves",
                        Name = "level_button_moves",
                        HasShadow = true,
                        ShadowPrefab = "prefabs/buttons/button_menu_shadow",
                        ShadowScale = new Vector3(0.43f, 0.43f)
                    };

                return configuration;
            }
        }
    }
}
