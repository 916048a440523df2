/*
 * Fixes AbstractPositionService's grid settings for the pack screen with constant arguments and
 * centred alignment.
 */
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Services;

namespace Assets.Scripts.Pack.Services
{
    public class PackPositionService : AbstractPositionService
    {
        public PackPositionService() : base(4, 4, 2, 2, 1.2f, ObjectAlignment.Center)
        {
        }
    }
}
