/*
 * Turns a press and release of the left mouse button into a block move. OnTouchStart and
 * OnTouchEnd act only on the frame the button goes down or up: the first stores the press point,
 * and the second stores the release point and runs UpdateObjects. That method ignores the touch
 * while any movable block has a PositionComponent. Otherwise it takes the first movable block
 * within 0.8 units of the press and finds the nearest object toward the release. It attaches a
 * PositionComponent toward the computed end point and pushes the move onto LevelMovesStateService.
 */
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models.Primitives;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Constants;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Level.Services
{
    public class LevelTouchService
    {
        /// <summary>
        /// Radius in world units around a block's position within which the press point counts as
        /// touching it.
        /// </summary>
        private const float TouchDistance = 0.8f;
        /// <summary>
        /// Static, so OnTouchEnd uses whatever touchStart the last OnTouchStart stored, shared
        /// across all instances.
        /// </summary>
        private static Vector3 touchEnd;
        private static Vector3 touchStart;

        public LevelTouchService()
        { }

        public static void OnTouchStart()
        {
            if (!Input.GetMouseButtonDown(0))
            {
                return;
            }

            touchStart = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The point is moved into the z = 0 plane rather than left at the camera's depth.
            touchStart.z = 0;
        }

        public static void OnTouchEnd()
        {
            if (!Input.GetMouseButtonUp(0))
            {
                return;
            }

            touchEnd = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            touchEnd.z = 0;

            UpdateObjects();
        }

        private static void UpdateObjects()
        {
            // Find movable objects
            List<GameObject> blockObjects = GetMovable();

            // Find all objects
            var allObjects = GetAll();

            // Check if there is something moving now
            var anyMoving = blockObjects.Select(block => block.GetComponent<PositionComponent>()).Any(comp => comp != null);

            // A PositionComponent on any movable block counts as a move in progress, and the whole
            // touch is dropped.
            if (anyMoving)
            {
                return;
            }

            var positionService = new LevelBlockPositionService();
            var matrixService = new LevelBlockMatrixService();

            // Update position of each separate
            foreach (var blockObj in blockObjects)
            {
                var moveStart = blockObj.transform.position;

                var distance = touchStart - moveStart;
                var magnitude = distance.magnitude;

                // Object was not touched
                if (magnitude >= TouchDistance)
                {
                    continue;
                }

                // Direction runs from the block's position to the release point, not from the
                // press point.
                var direction = LevelBlockPositionService.GetDirection(moveStart, touchEnd);
                var blockFrom = matrixService.ConvertToBlock(blockObj);
                // Candidates include movable blocks and walls, as gathered by GetAll.
                var blockTo = matrixService.FindNearest(allObjects, blockObj, direction);

                // No target block in this direction
                if (blockTo == null)
                {
                    LoggerService.Log("No target " + direction);
                    // Returns rather than continues, so no other block is tried for this touch.
                    return;
                }

                var moveEnd = positionService.GetBlockShift(blockFrom, blockTo, blockObj);

                // The component is attached before the no-move check, so even an unchanged
                // position gets one.
                var posComp = blockObj.AddComponent<PositionComponent>();
                posComp.Speed = 10f;
                posComp.MoveStart = moveStart;
                posComp.MoveEnd = moveEnd;

                // Dont append to stack move when it is no move
                if (moveStart == moveEnd)
                {
                    continue;
                }

                // Records the block's cell and the target's cell, and the direction checks below
                // step the target back by one cell.
                var model = new LevelMovementModel
                {
                    X1 = blockFrom.X,
                    Y1 = blockFrom.Y,
                    X2 = blockTo.X,
                    Y2 = blockTo.Y,
                };

                // Example: moving Right toward a target at X2 = 4 stores X2 = 3, one cell short of
                // the target.
                if (direction == ObjectDirection.Right)
                {
                    model.X2 -= 1;
                }

                if (direction == ObjectDirection.Left)
                {
                    model.X2 += 1;
                }

                if (direction == ObjectDirection.Down)
                {
                    model.Y2 -= 1;
                }

                if (direction == ObjectDirection.Up)
                {
                    model.Y2 += 1;
                }

                // Only one move is recorded per touch, because the loop ends here.
                LevelMovesStateService.Push(model);
                return;
            }
        }

        private static List<GameObject> GetMovable()
        {
            var blockObjects = GameObject.FindGameObjectsWithTag(BlockTags.Movable).ToList();

            return blockObjects;
        }

        private static List<GameObject> GetAll()
        {
            var all = new List<GameObject>();
            // Movable blocks and walls together form the set FindNearest searches.
            var blockObjects = GameObject.FindGameObjectsWithTag(BlockTags.Movable).ToList();
            var wallObjects = GameObject.FindGameObjectsWithTag(BlockTags.Wall).ToList();

            all.AddRange(blockObjects);
            all.AddRange(wallObjects);

            return all;
        }
    }
}
