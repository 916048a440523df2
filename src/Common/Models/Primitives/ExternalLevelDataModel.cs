/*
 * Groups a user code, a level id, a client version string, a move count, move data as text and a
 * completion flag.
 */
using System;

namespace Assets.Scripts.Common.Models.Primitives
{
    public class ExternalLevelDataModel
    {
        public ExternalLevelDataModel()
        {
        }

        public Guid UserCode { get; set; }
        public Guid LevelId { get; set; }
        public string ClientVersion { get; set; }
        public int Moves { get; set; }
        public string MovesData { get; set; }
        public bool IsCompleted { get; set; }
    }
}
