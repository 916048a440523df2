/*
 * A level as parsed from a level file by PackDataReaderService, which PackService copies into a
 * LevelModel. The reader never sets Hint.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Common.Models.Primitives
{
    public class LevelDataModel
    {
        public LevelDataModel()
        {
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public int Moves { get; set; }
        public List<BlockModel> Map { get; set; }
        public List<BlockModel> Solution { get; set; }
        public List<MoveModel> Hint { get; set; }
    }
}
