/*
 * Empty class with only a parameterless constructor; it holds no data.
 */
using Assets.Scripts.Common.Models.Primitives;

namespace Assets.Scripts.Common.Models
{
    public class LevelInfoModel
    {
        public LevelInfoModel()
        {
        }
    }
}
