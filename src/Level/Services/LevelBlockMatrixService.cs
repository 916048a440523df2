/*
 * Converts block GameObjects into grid block models, and finds the closest other block in a given
 * direction along a block's row or column. Grid coordinates come from LevelBlockPositionService
 * and color from an optional LevelColorComponent. FindNearest rebuilds the whole map on each call.
 */
namespace Assets.Scripts.Level.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using Assets.Scripts.Common.Enumerations;
    using Assets.Scripts.Common.Models.Primitives;
    using Assets.Scripts.Level.Components;
    using UnityEngine;

    public class LevelBlockMatrixService
    {
        /// <summary>
        /// Keeps the input order, with one model per object, duplicates included.
        /// </summary>
        public List<BlockModel> ConvertToMap(List<GameObject> blockObjects)
        {
            var map = new List<BlockModel>();

            foreach (GameObject o in blockObjects)
            {
                BlockModel block = ConvertToBlock(o);
                map.Add(block);
            }

            return map;
        }

        public BlockModel ConvertToBlock(GameObject blockObject)
        {
            var blockPositionService = new LevelBlockPositionService();
            var block = new BlockModel
                {
                    X = blockPositionService.GetMapPositionX(blockObject),
                    Y = blockPositionService.GetMapPositionY(blockObject)
                };

            // A block without a LevelColorComponent keeps BlockModel's default Color. Otherwise
            // Color is the enum name, not a prefab path like the ones LevelBlockInitializerService
            // loads.
            var colorComponent = blockObject.GetComponent<LevelColorComponent>();
            if (colorComponent != null)
            {
                block.Color = colorComponent.Color.ToString();
            }

            return block;
        }

        public BlockModel FindNearest(
            List<GameObject> blockObjects,
            GameObject blockObject,
            ObjectDirection direction)
        {
            List<BlockModel> map = ConvertToMap(blockObjects);
            BlockModel block = ConvertToBlock(blockObject);

            // Y grows downwards on this grid: Down looks for a larger Y and Up for a smaller one.
            // The comparisons are strict, so the block itself never matches, even when it is in
            // the list.
            switch (direction)
            {
                case ObjectDirection.Down:
                    {
                        // With a block at (2, 3) and others at (2, 5), (2, 4) and (2, 1), Down
                        // picks (2, 4), the smallest Y greater than 3.
                        BlockModel nearest = map.Where(o => o.X == block.X && o.Y > block.Y)
                                                    .OrderBy(o => o.Y)
                                                    .FirstOrDefault();
                        return nearest;
                    }
                case ObjectDirection.Up:
                    {
                        // In the same example, Up picks (2, 1), the largest Y smaller than 3.
                        BlockModel nearest = map.Where(o => o.X == block.X && o.Y < block.Y)
                                                    .OrderByDescending(o => o.Y)
                                                    .FirstOrDefault();
                        return nearest;
                    }
                case ObjectDirection.Left:
                    {
                        // Left picks the largest X smaller than the block's X in the same row, and
                        // Right the smallest larger one.
                        BlockModel nearest = map.Where(o => o.X < block.X && o.Y == block.Y)
                                                    .OrderByDescending(o => o.X)
                                                    .FirstOrDefault();
                        return nearest;
                    }
                case ObjectDirection.Right:
                    {
                        BlockModel nearest = map.Where(o => o.X > block.X && o.Y == block.Y)
                                                    .OrderBy(o => o.X)
                                                    .FirstOrDefault();
                        return nearest;
                    }
            }

            // Reached for any other direction. Each case also yields null when nothing lies that
            // way.
            return null;
        }
    }
}
