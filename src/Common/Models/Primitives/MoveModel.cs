/*
 * Holds one move as integer coordinates, from StartX, StartY to EndX, EndY.
 */
namespace Assets.Scripts.Common.Models.Primitives
{
    public class MoveModel
    {
        public MoveModel()
        {
        }

        public int StartX { get; set; }
        public int StartY { get; set; }
        public int EndX { get; set; }
        public int EndY { get; set; }
    }
}
