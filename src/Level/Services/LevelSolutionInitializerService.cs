/*
 * Spawns the small preview of a level's target layout and the 3 by 3 grid behind it. For each
 * solution block it loads the prefab whose path is held in the block's Color. For each grid cell
 * it loads an empty square. Every object is scaled to 0.4, placed at (-100, -100) and given a
 * PositionComponent whose start and end come from LevelSolutionPositionService. Solution blocks
 * are created before the grid, and MoveOut later finds both groups by tag and sends each 2.5 units
 * up.
 */
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Models.Primitives;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Level.Services
{
    public static class LevelSolutionInitializerService
    {
        /// <summary>
        /// Shared by blocks and grid so both sit at the same size within the solution area.
        /// </summary>
        private const float DefaultScale = 0.4f;

        public static void Initialize(List<BlockModel> blocks)
        {
            InitializeSolution(blocks, DefaultScale);
            InitializeGrid(DefaultScale);
        }

        private static void InitializeGrid(float scale)
        {
            // X and Y each run 0 to 2, giving nine grid cells whose BlockModels carry only
            // coordinates.
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    var prefab = Resources.Load("Prefabs/square_empty", typeof(GameObject)) as GameObject;
                    // The object is spawned at (-100, -100) and stays there until its
                    // PositionComponent moves it.
                    var objSolution = Object.Instantiate(prefab, new Vector3(-100, -100), Quaternion.identity) as GameObject;

                    // A null result is skipped, so that cell gets no grid square and no
                    // PositionComponent.
                    if (objSolution == null)
                    {
                        continue;
                    }

                    var block = new BlockModel { X = i, Y = j };
                    objSolution.transform.localScale = new Vector3(scale, scale);

                    var service = new LevelSolutionPositionService();

                    // Start is the position outside the area and end the in-area position, both
                    // computed for this cell and object.
                    var moveStart = service.GetBlockPositionOutside(block, objSolution);
                    var moveEnd = service.GetBlockPosition(block, objSolution);

                    // MoveOut looks grid squares up by this exact tag, so the two strings must
                    // match.
                    objSolution.tag = "SolutionGrid";
                    var posComp = objSolution.AddComponent<PositionComponent>();
                    posComp.Speed = 5f;
                    posComp.MoveStart = moveStart;
                    posComp.MoveEnd = moveEnd;
                }
            }
        }

        private static void InitializeSolution(List<BlockModel> blocks, float scale)
        {
            foreach (var block in blocks)
            {
                // The block's Color is used directly as the Resources path of its prefab.
                var prefab = Resources.Load(block.Color, typeof(GameObject)) as GameObject;
                var objSolution = Object.Instantiate(prefab, new Vector3(-100, -100), Quaternion.identity) as GameObject;

                if (objSolution == null)
                {
                    continue;
                }

                objSolution.transform.localScale = new Vector3(scale, scale);

                var service = new LevelSolutionPositionService();

                var moveStart = service.GetBlockPositionOutside(block, objSolution);
                var moveEnd = service.GetBlockPosition(block, objSolution);
                // Separate from the grid tag so the two groups can be found apart, though MoveOut
                // handles them alike.
                objSolution.tag = "SolutionElement";

                var posComp = objSolution.AddComponent<PositionComponent>();
                posComp.Speed = 5f;
                posComp.MoveStart = moveStart;
                posComp.MoveEnd = moveEnd;
            }
        }

        /// <summary>
        /// Acts only on objects currently in the scene with either tag; with none found the loop
        /// does nothing.
        /// </summary>
        public static void MoveOut()
        {
            var blocksObjs = GameObject.FindGameObjectsWithTag("SolutionElement");
            var gridObjs = GameObject.FindGameObjectsWithTag("SolutionGrid");

            var solutionObjs = blocksObjs.ToList().Concat(gridObjs);

            foreach (var obj in solutionObjs)
            {
                var moveStart = obj.transform.position;
                // The two-argument Vector3 sets z to 0; for example, an object at (1, 3, 0.5) gets
                // end point (1, 5.5, 0).
                var moveEnd = new Vector3(obj.transform.position.x, obj.transform.position.y + 2.5f);

                var posComp = obj.AddComponent<PositionComponent>();
                // Speed 10, twice the entry speed of 5 used when the objects were placed.
                posComp.Speed = 10f;
                posComp.MoveStart = moveStart;
                posComp.MoveEnd = moveEnd;
            }
        }
    }

}
