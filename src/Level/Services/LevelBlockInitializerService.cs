/*
 * Spawns grid blocks from block models and animates them in, and later animates every movable and
 * wall block back out. Each block's Color is a resource path to its prefab. The new object gets a
 * scale, a tag, and a PositionComponent whose start and end points come from
 * LevelBlockPositionService and whose delay comes from DelayService, staggered around column 4.5.
 * Walls also get a shadow object that follows them.
 */
namespace Assets.Scripts.Level.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using Assets.Scripts.Common.Components;
    using Assets.Scripts.Common.Models.Primitives;
    using Assets.Scripts.Common.Services;
    using Assets.Scripts.Constants;
    using UnityEngine;
    using Object = UnityEngine.Object;

    public static class LevelBlockInitializerService
    {
        private const float DefaultScale = 0.75f;

        public static List<GameObject> InitializeBlocks(List<BlockModel> blocks)
        {
            return InitializeBlocks(blocks, DefaultScale);
        }

        public static List<GameObject> InitializeBlocks(List<BlockModel> blocks, float scale)
        {
            var list = new List<GameObject>();
            foreach (BlockModel block in blocks)
            {
                // block.Color is used directly as the Resources path, such as
                // PrefabsBlocks.SquareRed.
                var prefab = Resources.Load(block.Color, typeof (GameObject)) as GameObject;
                // Spawned off screen at (-100, -100), so nothing shows at the origin before
                // PositionComponent takes over.
                var newBlock =
                    Object.Instantiate(prefab, new Vector3(-100f, -100f), Quaternion.identity) as GameObject;

                // A block whose instantiation yields no GameObject is skipped, so the returned
                // list can be shorter than blocks.
                if (newBlock == null)
                {
                    continue;
                }

                // The z scale becomes 0, because the two-argument Vector3 leaves z at 0.
                newBlock.transform.localScale = new Vector3(scale, scale);

                var blockPositionService = new LevelBlockPositionService();
                // The start point is off screen and the end point is the block's grid cell.
                // MoveOutBlocks uses the same two points in reverse.
                Vector3 moveStart = blockPositionService.GetBlockPositionOutside(block, newBlock);
                Vector3 moveEnd = blockPositionService.GetBlockPosition(block, newBlock);

                // Wall status comes only from the color path. Since SquareWall equals SquareBlue,
                // blue blocks are tagged as walls.
                newBlock.tag = block.Color != PrefabsBlocks.SquareWall
                                   ? BlockTags.Movable
                                   : BlockTags.Wall;

                var blockPositionComponent = newBlock.AddComponent<PositionComponent>();
                // The centre column starts first. For example, x=2, y=3 waits 0.35.
                blockPositionComponent.Delay = DelayService.DelayIn(block.X, block.Y, 4.5f);
                blockPositionComponent.Speed = 15f;
                blockPositionComponent.MoveStart = moveStart;
                blockPositionComponent.MoveEnd = moveEnd;

                if (block.Color == PrefabsBlocks.SquareWall)
                {
                    var shadow = Resources.Load(PrefabsBlocks.SquareShadow, typeof(GameObject)) as GameObject;
                    // Placed at the block's spawn point and given a FollowComponent that targets
                    // the block.
                    var shadowCopy = Object.Instantiate(shadow, newBlock.transform.position, Quaternion.Euler(0, 0, 0)) as GameObject;

                    if (shadowCopy != null)
                    {
                        // An absolute scale of 1.1, set without regard to the block's own scale.
                        Vector3 newShadowScale = new Vector3(1.1f, 1.1f);
                        shadowCopy.transform.localScale = newShadowScale;
                        shadowCopy.tag = BlockTags.Shadow;
                        shadowCopy.name = "shadow";

                        var followComponent = shadowCopy.AddComponent<FollowComponent>();
                        followComponent.Target = newBlock;
                    }
                }

                // The list holds only the blocks. Shadows are not added to it.
                list.Add(newBlock);
            }

            return list;
        }

        /// <summary>
        /// Finds blocks by tag, so only objects currently tagged movable or wall are moved out.
        /// Shadows are not moved here.
        /// </summary>
        public static void MoveOutBlocks()
        {
            var blockPositionService = new LevelBlockPositionService();
            GameObject[] movables = GameObject.FindGameObjectsWithTag(BlockTags.Movable);
            GameObject[] walls = GameObject.FindGameObjectsWithTag(BlockTags.Wall);
            IEnumerable<GameObject> all = movables.ToList().Concat(walls);

            foreach (GameObject o in all)
            {
                // Each object is mapped back to a block model, and its start and end are the
                // reverse of those in InitializeBlocks.
                BlockModel block = blockPositionService.ConvertToBlock(o);
                Vector3 moveStart = blockPositionService.GetBlockPosition(block, o);
                Vector3 moveEnd = blockPositionService.GetBlockPositionOutside(block, o);

                // A new PositionComponent is added on each call, with speed 20 against 15 on
                // entry.
                var positionComponent = o.AddComponent<PositionComponent>();
                // The stagger is reversed, so the centre column leaves last. For example, x=4.5,
                // y=0 waits 0.45.
                positionComponent.Delay = DelayService.DelayOut(block.X, block.Y, 4.5f);
                positionComponent.Speed = 20;
                positionComponent.MoveStart = moveStart;
                positionComponent.MoveEnd = moveEnd;
            }
        }
    }
}
