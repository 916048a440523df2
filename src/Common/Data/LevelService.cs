/*
 * Tracks the current level within the current pack from PackService. It also stores per-level
 * completed and perfect flags through PreferencesDataService, under keys built from the level Id.
 * The Migrate methods copy a true flag from LegacyPreferencesDataService into the new store; a
 * false or missing legacy flag changes nothing.
 */
using System;
using System.Linq;
using Assets.Scripts.Common.Models;

namespace Assets.Scripts.Common.Data
{
    public static class LevelService
    {
        private const string LevelCompletedTemplate = "Complete_{0}";
        private const string LevelPerfectTemplate = "Perfect_{0}";
        private static LevelModel currentLevel;

        public static LevelModel GetCurrent()
        {
            if (currentLevel != null)
            {
                return currentLevel;
            }
            // On first use this defaults to the first level of the current pack. An empty pack
            // gives null, so the next call looks again.
            var pack = PackService.GetCurrent();
            currentLevel = pack.Levels.FirstOrDefault();
            return currentLevel;
        }

        public static LevelModel GetNext()
        {
            var pack = PackService.GetCurrent();
            // If currentLevel is null or isn't in this pack, IndexOf gives -1, so the next index
            // is 0, the pack's first level.
            var packLevelIndex = pack.Levels.IndexOf(currentLevel);
            var nextPackLevelIndex = packLevelIndex + 1;
            // At the end of a pack, play moves to the first level of PackService's next pack. For
            // example, with 5 levels and the current one at index 4, the next index is 5, which is
            // at least 5, so index 0 of the next pack is used.
            if (nextPackLevelIndex >= pack.Levels.Count())
            {
                pack = PackService.GetNext();
                nextPackLevelIndex = 0;
            }
            currentLevel = pack.Levels[nextPackLevelIndex];
            return currentLevel;
        }

        public static void SetCurrent(Guid id)
        {
            var pack = PackService.GetCurrent();
            // First throws InvalidOperationException when no level in the current pack has this
            // id.
            currentLevel = pack.Levels.First(o => o.Id == id);
        }

        public static void SetCurrent(LevelModel model)
        {
            currentLevel = model;
        }

        /// <summary>
        /// This sets the in-memory flag and persists it, so both the model and storage agree.
        /// </summary>
        public static void SetCompleted(LevelModel model)
        {
            model.IsCompleted = true;
            // The key is "Complete_" followed by the Guid in its default hyphenated form.
            var key = String.Format(LevelCompletedTemplate, model.Id);
            PreferencesDataService.SetBool(key, true);
        }

        public static bool GetCompleted(LevelModel model)
        {
            var key = String.Format(LevelCompletedTemplate, model.Id);
            var result = PreferencesDataService.GetBool(key);
            return result;
        }

        public static void MigrateCompleted(LevelModel model)
        {
            var key = String.Format(LevelCompletedTemplate, model.Id);
            // The legacy store is read under the same key format used by the new store.
            var isCompleted = LegacyPreferencesDataService.GetBool(key);
            if (isCompleted)
            {
                SetCompleted(model);
            }
        }

        public static void SetPerfect(LevelModel model)
        {
            // This mirrors SetCompleted but uses the Perfect_ key.
            model.IsPerfect = true;
            var key = String.Format(LevelPerfectTemplate, model.Id);
            PreferencesDataService.SetBool(key, true);
        }

        public static bool GetPerfect(LevelModel model)
        {
            var key = String.Format(LevelPerfectTemplate, model.Id);
            var result = PreferencesDataService.GetBool(key);
            return result;
        }

        public static void MigratePerfect(LevelModel model)
        {
            var key = String.Format(LevelPerfectTemplate, model.Id);
            // The flag is copied only when it is true; an existing perfect flag is never cleared
            // here.
            var isPerfect = LegacyPreferencesDataService.GetBool(key);
            if (isPerfect)
            {
                SetPerfect(model);
            }
        }
    }
}
