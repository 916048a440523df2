/*
 * A pack as read from a pack file; the reader assigns Levels a List of every level file it found.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Common.Models.Primitives
{
    public class PackDataModel
    {
        public PackDataModel()
        {
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public IEnumerable<LevelDataModel> Levels { get; set; }
    }
}
