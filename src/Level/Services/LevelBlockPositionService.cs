/*
 * Converts a block's grid cell into a world position on a centered 10 by 12 grid, and classifies a
 * swipe into one of four directions. GetBlockShift reads the object's rendered size and uses it as
 * the cell pitch. It then steps the target cell one cell back toward the source, and maps that
 * cell through GetPositionX and GetPositionY. GetDirection is static and uses no grid state.
 */
using System;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models.Primitives;
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Level.Services
{
    public class LevelBlockPositionService : AbstractPositionService
    {
        public LevelBlockPositionService() : base(maxWidth: 10, maxHeight: 12, halfMaxWidth: 5, halfMaxHeight: 6, alignment: ObjectAlignment.Center)
        {
            
        }

        /// <summary>
        /// Returns the cell beside targetBlock on the side facing sourceBlock. For example, source
        /// (2,5) and target (7,5) give x2 = 6 and y2 = 5. Each axis steps independently, so a
        /// diagonal source moves both coordinates.
        /// </summary>
        public Vector3 GetBlockShift(BlockModel sourceBlock, BlockModel targetBlock, GameObject gameObject)
        {
            // The rounded renderer size is the cell pitch, so gameObject must have a Renderer
            // component.
            var size = GetSize(gameObject);

            int x2 = targetBlock.X;
            int y2 = targetBlock.Y;

            if (sourceBlock.X < x2)
            {
                x2--;
            }
            else if (sourceBlock.X > x2)
            {
                x2++;
            }

            if (sourceBlock.Y < y2)
            {
                y2--;
            }
            else if (sourceBlock.Y > y2)
            {
                y2++;
            }

            var positionX = this.GetPositionX(x2, size.x);
            var positionY = this.GetPositionY(y2, size.y);

            var position = new Vector3(positionX, positionY);
            return position;
        }

        /// <summary>
        /// The dominant axis decides the direction, and a tie (including no movement) falls to
        /// vertical. For example, (0,0) to (3,1) gives |3| &gt; |1|, so the result is Right.
        /// </summary>
        public static ObjectDirection GetDirection(Vector2 start, Vector2 end)
        {
            var diffX = start.x - end.x;
            var diffY = start.y - end.y;

            if (Math.Abs(diffX) > Math.Abs(diffY))
            {
                return start.x > end.x ? ObjectDirection.Left : ObjectDirection.Right;
            }

            return start.y > end.y ? ObjectDirection.Down : ObjectDirection.Up;
        }

        /// <summary>
        /// Centers the columns on zero. With MaxWidth 10 and size 1, shift is 4.5, so column 0 sits
        /// at -4.5 and column 9 at 4.5.
        /// </summary>
        private float GetPositionX(int x, float size)
        {
            var shift = this.MaxWidth / 2f * size - 0.5f * size;
            var positionX = x * size - shift;
            return positionX;
        }

        /// <summary>
        /// The sign flip puts row 0 at the top. With MaxHeight 12 and size 1, shift is 5.5, so row
        /// 0 sits at 5.5 and row 11 at -5.5.
        /// </summary>
        private float GetPositionY(int y, float size)
        {
            var shift = this.MaxHeight / 2f * size - 0.5f * size;
            var positionY = (y * size - shift) * -1f;
            return positionY;
        }

        private static Vector3 GetSize(GameObject gameObject)
        {
            var size = gameObject.GetComponent<Renderer>().bounds.size;

            var x = (float)Math.Round(size.x, 2);
            var y = (float)Math.Round(size.y, 2);

            return new Vector3(x, y);
        }
    }
}
