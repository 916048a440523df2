/*
 * Converts the reader's pack data into PackModel and LevelModel objects, keeps them in a static
 * list and tracks one current pack for browsing. GetCurrent and GetAll build the list on first use
 * through InitializePacks, which converts every pack and level and then runs LevelService
 * migration. Both methods recompute unlock and completion flags with UpdatePacks on every call.
 * GetNext and GetPrevious need packModels loaded first, for example by GetCurrent or GetAll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Models.Primitives;
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Common.Data
{
    public static class PackService
    {
        private static PackModel currentPack;
        private static List<PackModel> packModels;

        public static PackModel GetCurrent()
        {
            if (packModels == null || !packModels.Any())
            {
                InitializePacks();
            }
            
            if (packModels == null)
            {
                LoggerService.Log("PackService -> packModels cannot be null");
                
                return null;
            }

            UpdatePacks();

            // The first call picks the first pack; later calls keep whichever pack GetNext or
            // GetPrevious chose.
            currentPack = currentPack ?? GetPackLastActive();

            return currentPack;
        }

        public static IEnumerable<PackModel> GetAll()
        {
            if (packModels == null || !packModels.Any())
            {
                InitializePacks();
            }

            if (packModels == null)
            {
                LoggerService.Log("PackService -> packModels cannot be null");
                
                return null;
            }
            
            UpdatePacks();
            // Returns a new list, so callers cannot reorder the stored one, but the PackModel
            // objects inside it are shared.
            return packModels.ToList();
        }

        /// <summary>
        /// Returns the first pack in list order, or null when there are none.
        /// </summary>
        public static PackModel GetPackLastActive()
        {
            var lastActivePack = packModels.FirstOrDefault();

            return lastActivePack;
        }

        public static PackModel GetNext()
        {
            // IndexOf compares references, since PackModel does not override Equals. After the
            // last pack it wraps to 0, so with 3 packs index 2 goes to 0.
            var currentIndex = packModels.IndexOf(currentPack);
            var nextIndex = currentIndex < packModels.Count - 1 ? currentIndex + 1 : 0;
            currentPack = packModels[nextIndex];

            return currentPack;
        }

        public static PackModel GetPrevious()
        {
            var currentIndex = packModels.IndexOf(currentPack);
            // Wraps to the last pack, also when no pack is current.
            var previousIndex = currentIndex <= 0 ? packModels.Count - 1 : currentIndex - 1;
            currentPack = packModels[previousIndex];

            return currentPack;
        }

        /// <summary>
        /// Replaces the whole list, so a currentPack chosen earlier is no longer found by IndexOf,
        /// and GetNext and GetPrevious treat it as no current pack.
        /// </summary>
        public static void InitializePacks()
        {
            packModels = new List<PackModel>();
            var dataModels = PackDataReaderService.ReadAll();

            foreach (var dataModel in dataModels)
            {
                var model = Convert(dataModel);
                model.Levels = new List<LevelModel>();

                foreach (var level in dataModel.Levels)
                {
                    model.Levels.Add(Convert(level));
                }

                packModels.Add(model);
            }
            
            MigratePacks();
        }

        public static void MigratePacks()
        {
            foreach (var pack in packModels)
            {
                foreach (var level in pack.Levels)
                {
                    LevelService.MigrateCompleted(level);
                    LevelService.MigratePerfect(level);
                }
            }
        }

        /// <summary>
        /// Flags are only ever set to true here, never cleared. Example with level completion
        /// [true, true, false, false]: levels 0 to 2 are unlocked, level 3 is not unlocked by this
        /// pass, and the pack is not completed, so the next pack is not unlocked. A pack with no
        /// levels counts as completed, because All is true on an empty list.
        /// </summary>
        private static void UpdatePacks()
        {
            var previousWin = false;
            for (var p = 0; p < packModels.Count(); p++)
            {
                var pack = packModels[p];

                if (p == 0 || previousWin)
                {
                    pack.IsUnlocked = true;
                }

                if (pack.IsUnlocked)
                {
                    var previousPassed = false;
                    
                    for (var l = 0; l < pack.Levels.Count(); l++)
                    {
                        var level = pack.Levels[l];

                        if (l == 0 || previousPassed)
                        {
                            level.IsUnlocked = true;
                        }

                        previousPassed = level.IsCompleted;
                    }
                }

                pack.IsCompleted = pack.Levels.All(o => o.IsCompleted);
                previousWin = pack.IsCompleted;
            }
        }

        private static PackModel Convert(PackDataModel dataModel)
        {
            var model = new PackModel
            {
                Id = dataModel.Id,
                Name = dataModel.Name
            };

            return model;
        }

        private static LevelModel Convert(LevelDataModel dataModel)
        {
            // Map and Solution are assigned, not copied, so they are the same lists held by the
            // reader's cached LevelDataModel.
            var model = new LevelModel
            {
                Id = dataModel.Id,
                Name = dataModel.Name,
                Moves = dataModel.Moves,
                Map = dataModel.Map,
                Solution = dataModel.Solution
            };

            model.IsCompleted = LevelService.GetCompleted(model);
            model.IsPerfect = LevelService.GetPerfect(model);

            return model;
        }
    }
}
