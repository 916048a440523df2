/*
 * Configures AbstractPositionService for the solution area with the fixed arguments 3, 3, 1, 1 and
 * top alignment; all position logic is inherited.
 */
using Assets.Scripts.Common.Services;
using Assets.Scripts.Common.Enumerations;

namespace Assets.Scripts.Level.Services
{
    public class LevelSolutionPositionService : AbstractPositionService
    {
        public LevelSolutionPositionService() : base(3, 3, 1, 1, ObjectAlignment.Top)
        {
        }
    }
}
