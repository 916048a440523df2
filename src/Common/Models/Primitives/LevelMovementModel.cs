/*
 * Holds two integer points, (X1, Y1) and (X2, Y2), with no checks on their values.
 */
namespace Assets.Scripts.Common.Models.Primitives
{
    public class LevelMovementModel
    {
        public LevelMovementModel()
        {
        }

        public int X1 { get; set; }
        public int Y1 { get; set; }
        public int X2 { get; set; }
        public int Y2 { get; set; }
    }
}
