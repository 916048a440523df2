/*
 * A playable level combining reader data with progress flags. PackService.UpdatePacks sets
 * IsUnlocked, while IsCompleted and IsPerfect come from LevelService at conversion. Hint is not
 * filled by the conversion.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Common.Models.Primitives;

namespace Assets.Scripts.Common.Models
{
    public class LevelModel
    {
        public LevelModel()
        {
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public int Moves { get; set; }
        public bool IsUnlocked { get; set; }
        public bool IsCompleted { get; set; }
        public bool IsPerfect { get; set; }
        public List<BlockModel> Map { get; set; }
        public List<BlockModel> Solution { get; set; }
        public List<MoveModel> Hint { get; set; }
    }
}
