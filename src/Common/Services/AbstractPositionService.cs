/*
 * Maps grid cells to world positions and back, for blocks laid out in a MaxWidth by MaxHeight
 * grid. It uses the block size from each object's Renderer and the main camera's visible height.
 * GetShift chooses the offset of cell (0, 0) by Alignment, GetPosition applies it with rows
 * growing downward, and GetMapPositionX and GetMapPositionY undo that to recover a cell from a
 * world position.
 */
using System;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models.Primitives;
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    public abstract class AbstractPositionService
    {
        protected readonly int HalfMaxHeight;
        protected readonly int HalfMaxWidth;
        protected readonly int MaxHeight;
        protected readonly int MaxWidth;
        protected readonly float Scale;
        protected readonly float ScreenHeight;
        protected readonly float ScreenWidth;
        protected ObjectAlignment Alignment;

        protected AbstractPositionService()
        {
            // An orthographic camera shows twice its orthographicSize in world units vertically,
            // and the width follows from the aspect ratio. Camera.main must exist when a subclass
            // is constructed.
            ScreenHeight = 2f * Camera.main.orthographicSize;
            ScreenWidth = ScreenHeight * Camera.main.aspect;
        }

        protected AbstractPositionService(
            int maxWidth,
            int maxHeight,
            int halfMaxWidth,
            int halfMaxHeight,
            ObjectAlignment alignment)
            : this()
        {
            HalfMaxHeight = halfMaxHeight;
            HalfMaxWidth = halfMaxWidth;
            MaxHeight = maxHeight;
            MaxWidth = maxWidth;
            Alignment = alignment;
            Scale = 1;
        }

        protected AbstractPositionService(
            int maxWidth,
            int maxHeight,
            int halfMaxWidth,
            int halfMaxHeight,
            float scale,
            ObjectAlignment alignment)
            : this(
                maxWidth,
                maxHeight,
                halfMaxWidth,
                halfMaxHeight,
                alignment)
        {
            Scale = scale;
        }

        public Vector3 GetBlockPosition(BlockModel block, GameObject gameObject)
        {
            var size = GetSize(gameObject);
            var shift = GetShift(size);

            var position = GetPosition(block.X, block.Y, size, shift);

            return position;
        }

        public Vector3 GetBlockPositionOutside(BlockModel block, GameObject gameObject)
        {
            var size = GetSize(gameObject);
            var shift = GetShift(size);

            var position = GetPosition(block.X, block.Y, size, shift);

            // On centered boards, blocks left of HalfMaxWidth move 6.5 units further left and the
            // rest move 6.5 units right, so with HalfMaxWidth 4, column 3 goes left and column 4
            // goes right. Other alignments move blocks up one unit.
            if (Alignment == ObjectAlignment.Center)
            {
                if (block.X < HalfMaxWidth)
                {
                    position.x -= 6.5f;
                }
                else
                {
                    position.x += 6.5f;
                }
            }
            else
            {
                position.y += 1;
            }
            
            return position;
        }

        public int GetMapPositionX(GameObject gameObject)
        {
            var size = GetSize(gameObject);

            // Uses the centered horizontal shift whatever the Alignment, which matches GetShift
            // for Center and Top. Example: MaxWidth 8, width 1 and x -3.5 give (3.5 + -3.5) / 1 =
            // 0. Math.Round rounds halves to even.
            var shift = MaxWidth / 2f * size.x - 0.5f * size.x;
            var result = (shift + gameObject.transform.position.x) / size.x;

            var x = (int) Math.Round(result);

            return x;
        }

        public int GetMapPositionY(GameObject gameObject)
        {
            var size = GetSize(gameObject);

            // The inverse of GetPosition with the board's own alignment.
            float shift = GetShift(size).y;
            var result = (shift - gameObject.transform.position.y) / size.y;

            var y = (int) Math.Round(result);

            return y;
        }

        public BlockModel ConvertToBlock(GameObject blockObject)
        {
            var model = new BlockModel
            {
                X = GetMapPositionX(blockObject),
                Y = GetMapPositionY(blockObject)
            };

            return model;
        }

        private Vector3 GetShift(Vector3 size)
        {
            float shiftX = 0;
            float shiftY = 0;

            if (Alignment == ObjectAlignment.Center)
            {
                // Center example: MaxWidth 8 and MaxHeight 12 with 1-unit blocks give shifts 3.5
                // and 5.5, so columns span -3.5 to 3.5 and rows run from 5.5 down to -5.5. Top
                // puts row 0 half a block below y = ScreenHeight / 2. Any other alignment leaves
                // both shifts at 0.
                shiftX = MaxWidth / 2f * size.x - 0.5f * size.x;
                shiftY = MaxHeight / 2f * size.y - 0.5f * size.y;
            }
            else if (Alignment == ObjectAlignment.Top)
            {
                shiftX = MaxWidth / 2f * size.x - 0.5f * size.x;
                shiftY = ScreenHeight / 2f - 0.5f * size.y;
            }

            return new Vector3(shiftX, shiftY);
        }

        private Vector3 GetPosition(int x, int y, Vector3 size, Vector3 shift)
        {
            var posX = x * size.x - shift.x;
            // Negating the value makes Y grow downward on screen.
            var posY = (y * size.y - shift.y) * -1;
            return new Vector3(posX, posY);
        }

        private Vector3 GetSize(GameObject gameObject)
        {
            // The object needs a Renderer. Its bounds are scaled and rounded to two decimals, so
            // 0.6667 at Scale 1.5 gives 1.00.
            var size = gameObject.GetComponent<Renderer>().bounds.size;

            var sizeX = (float) Math.Round(size.x * Scale, 2);
            var sizeY = (float) Math.Round(size.y * Scale, 2);

            return new Vector3(sizeX, sizeY);
        }
    }
}
