/*
 * Reads spawned block GameObjects back into BlockModel values. Map X and Y come from
 * LevelSolutionPositionService, and the color comes from an attached LevelColorComponent.
 * ConvertToMap applies ConvertToBlock to each object in list order.
 */
using Assets.Scripts.Level.Components;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Common.Models.Primitives;

namespace Assets.Scripts.Level.Services
{
    public class LevelSolutionMatrixService
    {
        public LevelSolutionMatrixService()
        {
        }

        /// <summary>
        /// Gives one entry per input object in the same order; an empty list gives an empty map.
        /// </summary>
        public List<BlockModel> ConvertToMap(List<GameObject> blockObjects)
        {
            var map = new List<BlockModel>();

            foreach (var blockObject in blockObjects)
            {
                var block = ConvertToBlock(blockObject);

                map.Add(block);
            }

            return map;
        }

        public BlockModel ConvertToBlock(GameObject blockObject)
        {
            var positionService = new LevelSolutionPositionService();

            var block = new BlockModel
            {
                X = positionService.GetMapPositionX(blockObject),
                Y = positionService.GetMapPositionY(blockObject),
            };

            // Without a LevelColorComponent the block's Color stays at its BlockModel default;
            // otherwise it holds the component's Color as text.
            var colorComponent = blockObject.GetComponent<LevelColorComponent>();
            if (colorComponent != null)
            {
                block.Color = colorComponent.Color.ToString();
            }

            return block;
        }
    }
}
