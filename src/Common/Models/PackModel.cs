/*
 * A pack of levels with progress flags; PackService recomputes IsUnlocked and IsCompleted from
 * Levels on each GetCurrent or GetAll call.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Common.Models
{
    public class PackModel
    {
        public PackModel()
        {
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public bool IsUnlocked { get; set; }
        public bool IsCompleted { get; set; }
        
        public List<LevelModel> Levels { get; set; }
    }
}
