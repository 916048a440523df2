/*
 * Builds the tiles for one pack's levels and later sends them off screen. InitializeElements walks
 * the levels in order and fills a grid four columns wide, row by row. Each tile gets a move from
 * outside the grid into its cell, its level id and a scaled shadow that follows it.
 * MoveOutElements recovers each Level tagged tile's cell through ConvertToBlock and adds the
 * reverse move.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Models.Primitives;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Pack.Components;
using Assets.Scripts.Pack.Constants;
using UnityEngine;

namespace Assets.Scripts.Pack.Services
{
    public class PackElementInitializerService
    {
        private const int MaxWidth = 4;

        public static List<GameObject> InitializeElements(PackModel pack)
        {
            var gameobjects = new List<GameObject>();

            // i is the column and j the row. Both advance after a tile is placed, so the seventh
            // level (index 6) gets i 2, j 1.
            var j = 0;
            var i = 0;

            var positionService = new PackPositionService();

            foreach (var level in pack.Levels)
            {
                // Only the first level's tile, in cell (0, 0), can show as unlocked because of
                // pack.IsUnlocked. Every other tile passes false.
                var prefab = j == 0 && i == 0 ? GetLevelPrefab(level, pack.IsUnlocked) : GetLevelPrefab(level, false);
                var blockModel = new BlockModel { X = i, Y = j };

                var blockPrefab = Resources.Load(prefab, typeof(GameObject)) as GameObject;
                // Spawned at (-100, -100). The PositionComponent added below holds the start and
                // end of its move.
                var blockGameobject = Object.Instantiate(blockPrefab, new Vector3(-100f, -100f), Quaternion.Euler(0, 0, 0)) as GameObject;

                if (blockGameobject == null)
                {
                    // The caller gets null instead of a partial list, and objects instantiated in
                    // earlier iterations stay in the scene.
                    return null;
                }

                blockGameobject.tag = "Level";

                var start = positionService.GetBlockPositionOutside(blockModel, blockGameobject);
                var end = positionService.GetBlockPosition(blockModel, blockGameobject);

                var blockPositionComponent = blockGameobject.AddComponent<PositionComponent>();
                // DelayIn staggers tiles by cell with the factor 1.5. MoveOutElements uses
                // DelayOut with the same factor.
                blockPositionComponent.Delay = DelayService.DelayIn(i, j, 1.5f);
                blockPositionComponent.Speed = PackParameters.AnimationSpeed;
                blockPositionComponent.MoveStart = start;
                blockPositionComponent.MoveEnd = end;

                var blockLevelComponent = blockGameobject.AddComponent<PackElementComponent>();
                blockLevelComponent.LevelId = level.Id;

                var shadowPrefab = Resources.Load("Prefabs/Buttons/button_menu_shadow", typeof(GameObject)) as GameObject;
                // The shadow starts at the tile's outside position and follows the tile through
                // FollowComponent. It is not added to the returned list.
                var shadowGameobject = Object.Instantiate(shadowPrefab, start, Quaternion.Euler(0, 0, 0)) as GameObject;

                if (shadowGameobject == null)
                {
                    return null;
                }

                shadowGameobject.transform.localScale = new Vector3(0.6f, 0.6f);

                var shadowFollowComponent = shadowGameobject.AddComponent<FollowComponent>();
                shadowFollowComponent.Target = blockGameobject;

                i = i + 1;

                if (i == MaxWidth)
                {
                    i = 0;
                    j = j + 1;
                }

                gameobjects.Add(blockGameobject);
            }

            return gameobjects;
        }

        public static void MoveOutElements()
        {
            var positionService = new PackPositionService();
            var currentLevels = GameObject.FindGameObjectsWithTag("Level");

            foreach (var level in currentLevels)
            {
                var blockModel = positionService.ConvertToBlock(level);

                var positionStart = positionService.GetBlockPosition(blockModel, level);
                var positionOutside = positionService.GetBlockPositionOutside(blockModel, level);

                var blockPositionComponent = level.AddComponent<PositionComponent>();
                blockPositionComponent.Delay = DelayService.DelayOut(blockModel.X, blockModel.Y, 1.5f);
                blockPositionComponent.Speed = PackParameters.AnimationSpeed;
                blockPositionComponent.MoveStart = positionStart;
                blockPositionComponent.MoveEnd = positionOutside;
            }
        }

        /// <summary>
        /// Checks in a fixed priority: perfect, then completed, then unlocked. A perfect level
        /// therefore shows the perfect prefab whatever its other flags. doUnlock only matters for a
        /// level that is none of these, turning the locked prefab into the not-completed one.
        /// </summary>
        public static string GetLevelPrefab(LevelModel level, bool doUnlock)
        {
            if (level.IsPerfect)
            {
                return Assets.Scripts.Constants.PrefabsBlocks.LevelCompletedPerfect;
            }
            
            if (level.IsCompleted)
            {
                return Assets.Scripts.Constants.PrefabsBlocks.LevelCompleted;
            }
            
            if (level.IsUnlocked)
            {
                return Assets.Scripts.Constants.PrefabsBlocks.LevelNotcompleted;
            }

            if (doUnlock)
            {
                return Assets.Scripts.Constants.PrefabsBlocks.LevelNotcompleted;
            }

            return Assets.Scripts.Constants.PrefabsBlocks.LevelLocked;
        }
    }

}
