/*
 * One grid cell: X is the column, Y is the row counted from the top, and Color is a PrefabsBlocks
 * value.
 */
namespace Assets.Scripts.Common.Models.Primitives
{
    public class BlockModel
    {
        public BlockModel()
        {
        }

        public int X { get; set; }
        public int Y { get; set; }
        public string Color { get; set; }
    }
}
