using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common.Models.Primitives;
using UnityEngine;

namespace Assets.Scripts.Level.Services
{
    /// <summary>
    /// Compares shapes by relative layout and colour only, so the player's blocks may form the
    /// target anywhere on the board.
    /// </summary>
    public static class LevelBlockSolutionService
    {
        public static bool IsSolved(List<GameObject> movableBlocks, List<GameObject> solutionBlocks)
        {
            var result = false;

            var current = new LevelBlockMatrixService();
            var target = new LevelSolutionMatrixService();

            // Both lists get the same X-then-Y order so that equal shapes line up index by index.
            var current2 = current.ConvertToMap(movableBlocks).OrderBy(o => o.X).ThenBy(o => o.Y).ToList();
            var target2 = target.ConvertToMap(solutionBlocks).OrderBy(o => o.X).ThenBy(o => o.Y).ToList();

            // Min throws on an empty list, so both block sets must be non-empty.
            var minX = target2.Min(o => o.X);
            var minY = target2.Min(o => o.Y);

            foreach (var block in target2)
            {
                block.X = block.X - minX;
                block.Y = block.Y - minY;
            }

            minX = current2.Min(o => o.X);
            minY = current2.Min(o => o.Y);

            foreach (var block in current2)
            {
                block.X = block.X - minX;
                block.Y = block.Y - minY;
            }

            // The span checks mean a shape with a different extent fails before any cell
            // comparison.
            if ((target2.Max(o => o.Y) - target2.Min(o => o.Y)) == (current2.Max(o => o.Y) - current2.Min(o => o.Y)))
            {
                if (target2.Max(o => o.X) - target2.Min(o => o.X) == current2.Max(o => o.X) - current2.Min(o => o.X))
                {
                    // Only target2.Count indexes are checked, so current2 needs at least that many
                    // blocks.
                    for (var i = 0; i < target2.Count(); i++)
                    {
                        if (target2[i].X == current2[i].X && target2[i].Y == current2[i].Y &&
                            target2[i].Color == current2[i].Color)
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
