/*
 * Decides whether the movable blocks form the solution pattern anywhere on the grid. Both lists
 * become block maps sorted by X then Y, and each is shifted so its smallest X and Y become zero.
 * The bounding-box sizes are compared first, then the blocks pair up by index on position and
 * Color.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common.Models.Primitives;
using UnityEngine;

namespace Assets.Scripts.Level.Services
{
    public static class LevelBlockSolutionService
    {
        /// <summary>
        /// Both lists must yield at least one block, because Min throws on an empty sequence.
        /// </summary>
        public static bool IsSolved(List<GameObject> movableBlocks, List<GameObject> solutionBlocks)
        {
            var result = false;

            var blockMatrixService = new LevelBlockMatrixService();
            var solutionMatrixService = new LevelSolutionMatrixService();

            // Sorting both lists the same way lets index i pair blocks that sit at the same
            // relative cell.
            var current = blockMatrixService.ConvertToMap(movableBlocks).OrderBy(o => o.X).ThenBy(o => o.Y).ToList();
            var target = solutionMatrixService.ConvertToMap(solutionBlocks).OrderBy(o => o.X).ThenBy(o => o.Y).ToList();

            var minX = target.Min(o => o.X);
            var minY = target.Min(o => o.Y);

            // Shifts the models in place. For example, target cells (3,4) and (4,4) become (0,0)
            // and (1,0).
            foreach (var block in target)
            {
                block.X = block.X - minX;
                block.Y = block.Y - minY;
            }

            minX = current.Min(o => o.X);
            minY = current.Min(o => o.Y);

            foreach (var block in current)
            {
                block.X = block.X - minX;
                block.Y = block.Y - minY;
            }

            // After the shift every minimum is zero, so these checks compare the height and then
            // the width of the two bounding boxes.
            if ((target.Max(o => o.Y) - target.Min(o => o.Y)) == (current.Max(o => o.Y) - current.Min(o => o.Y)))
            {
                if (target.Max(o => o.X) - target.Min(o => o.X) == current.Max(o => o.X) - current.Min(o => o.X))
                {
                    // Only target.Count indexes are checked, so current needs at least that many
                    // blocks.
                    for (var i = 0; i < target.Count(); i++)
                    {
                        // Color must also match, so the right shape in the wrong colors fails. The
                        // first mismatch sets false and stops the loop.
                        if (target[i].X == current[i].X && target[i].Y == current[i].Y &&
                            target[i].Color == current[i].Color)
                        {
                            result = true;
                            continue;
                        }

                        result = false;
                        break;
                    }
                }
            }

            return result;

        }
    }
}
