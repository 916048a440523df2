/*
 * Keeps static state for the current level: the level model and a stack of moves made in it.
 * Initialize must run before the other methods, because they dereference both fields, and Clear
 * sets both back to null. Undo pops the last move and animates the block at its end cell back to
 * its start cell. Reload and Solved post the level id, the move count and the serialized moves,
 * and differ only in IsCompleted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Data;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Models.Primitives;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Constants;
using UnityEngine;

namespace Assets.Scripts.Level.Services
{
    public class LevelMovesStateService
    {
        private static LevelModel level = null;
        private static List<LevelMovementModel> moves = null;

        public static void Initialize()
        {
            level = LevelService.GetCurrent();
            moves = new List<LevelMovementModel>();
        }

        public static void Clear()
        {
            level = null;
            moves = null;
        }

        /// <summary>
        /// The result goes negative once the player exceeds the limit. For example, level.Moves 5
        /// with 6 recorded moves gives -1.
        /// </summary>
        public static int GetMovesLeft()
        {
            var movesLeft = level.Moves - moves.Count;
            return movesLeft;
        }

        public static void Push(LevelMovementModel movementModel)
        {
            moves.Add(movementModel);
        }

        /// <summary>
        /// On an empty stack this returns null and removes nothing.
        /// </summary>
        public static LevelMovementModel Pop()
        {
            var move = moves.LastOrDefault();
            moves.Remove(move);

            return move;
        }

        /// <summary>
        /// The move is popped first, so the moves-left count rises even if no block is found.
        /// </summary>
        public static void Undo()
        {
            var movementModel = Pop();

            if (movementModel == null)
            {
                return;
            }

            var levelBlockPositionService = new LevelBlockPositionService();
            var levelBlockMatrixService = new LevelBlockMatrixService();
            var levelBlocks = GameObject.FindGameObjectsWithTag(BlockTags.Movable).ToList();

            // A move is stored as (X1,Y1) to (X2,Y2), so undo animates from cell 2 back to cell 1.
            var start = new BlockModel { X = movementModel.X2, Y = movementModel.Y2 };
            var end = new BlockModel { X = movementModel.X1, Y = movementModel.Y1 };
            // Only the first movable block whose converted cell equals the move's end cell gets
            // the PositionComponent, at speed 10.
            foreach (var block in levelBlocks)
            {
                var current = levelBlockMatrixService.ConvertToBlock(block);
                if (current.X == start.X && current.Y == start.Y)
                {
                    var moveStart = levelBlockPositionService.GetBlockPosition(start, block);
                    var moveEnd = levelBlockPositionService.GetBlockPosition(end, block);
                    var positionComponent = block.AddComponent<PositionComponent>();
                    positionComponent.Speed = 10f;
                    positionComponent.MoveStart = moveStart;
                    positionComponent.MoveEnd = moveEnd;
                    break;
                }
            }
        }

        /// <summary>
        /// Reports an unfinished attempt with the moves made so far.
        /// </summary>
        public static void Reload()
        {
            var levelData = new ExternalLevelDataModel()
            {
                UserCode = ClientIdentityService.GetUserCode(),
                LevelId = level.Id,
                ClientVersion = ClientIdentityService.GetClientVersion(),
                Moves = LevelMovesStateService.moves.Count,
                MovesData = GetMovesData(),
                IsCompleted = false
            };

            ExternalLevelDataService.PostLevelData(levelData);
        }

        public static void Solved()
        {
            var levelData = new ExternalLevelDataModel()
            {
                UserCode = ClientIdentityService.GetUserCode(),
                LevelId = level.Id,
                ClientVersion = ClientIdentityService.GetClientVersion(),
                Moves = LevelMovesStateService.moves.Count,
                MovesData = GetMovesData(),
                IsCompleted = true
            };

            ExternalLevelDataService.PostLevelData(levelData);
        }

        /// <summary>
        /// Serializes the moves as "x1,y1,x2,y2" entries joined by ";" with no trailing separator.
        /// For example, two moves give "0,0,3,0;3,0,3,2", and no moves give an empty string.
        /// </summary>
        private static string GetMovesData()
        {
            var builder = new StringBuilder();

            for (int i = 0; i < moves.Count; i++)
            {
                var movement = moves[i];
                builder.AppendFormat("{0},{1},{2},{3}", movement.X1, movement.Y1, movement.X2, movement.Y2);

                if (i < moves.Count - 1)
                {
                    builder.Append(";");
                }
            }

            return builder.ToString();
        }
    }
}
