/*
 * Describes the pack screen's previous and next buttons for the initializer service. Each getter
 * builds a new configuration on every read, so changing a returned object affects no later read.
 * The two buttons mirror each other. They start at x -6.5 and 6.5 and end at -3.75 and 3.75, each
 * sliding 2.75 units toward the centre, and neither has a shadow.
 */
using Assets.Scripts.Common.Models;
using UnityEngine;

namespace Assets.Scripts.Pack.Configurations
{
    public class PackButtonConfiguration
    {
        public static InitializationConfiguration ButtonPrevious
        {
            get
            {
                var config = new InitializationConfiguration
                {
                    PositionStart = new Vector3(-6.5f, -0f),
                    PositionEnd = new Vector3(-3.75f, 0f),
                    Prefab = "Prefabs/level_button_previous",
                    Tag = "Button",
                    Name = "ButtonPrevious",
                    HasShadow = false
                };

                return config;
            }
        }

        public static InitializationConfiguration ButtonNext
        {
            get
            {
                var config = new InitializationConfiguration
                {
                    PositionStart = new Vector3(6.5f, 0f),
                    PositionEnd = new Vector3(3.75f, 0f),
                    Prefab = "Prefabs/level_button_next",
                    Tag = Assets.Scripts.Constants.BlockTags.Button,
                    Name = "ButtonNext",
                    HasShadow = false
                };

                return config;
            }
        }
    }
}
