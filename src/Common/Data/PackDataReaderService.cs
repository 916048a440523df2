/*
 * Reads puzzle packs and their levels from text assets under Resources and turns them into
 * PackDataModel and LevelDataModel objects. ReadAll runs the lazy GetPackDataModels iterator,
 * materialises it with ToList and caches the result in a static field. For each pack number, the
 * iterator parses the pack file and drops disabled packs. It then loads that pack's level files
 * through GetLevelDataModels, which fills each level from fixed entry positions using the three
 * Fill methods. A missing file is logged and skipped, and the rest of the read continues.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Assets.Scripts.Common.Models.Primitives;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Constants;
using UnityEngine;

namespace Assets.Scripts.Common.Data
{
    public static class PackDataReaderService
    {
        private const int PacksCount = 3;
        /// <summary>
        /// D3 pads the pack number to three digits, so pack 1 loads data/packs/pack001/pack001.
        /// Resources.Load takes the path without a file extension.
        /// </summary>
        private const string PacksFileTemplate = "data/packs/pack{0:D3}/pack{0:D3}";
        /// <summary>
        /// Argument 0 is the pack number and argument 1 is the level number, so pack 2 level 5
        /// becomes data/packs/pack002/level002.05.
        /// </summary>
        private const string LevelFileTemplate = "data/packs/pack{0:D3}/level{0:D3}.{1:D2}";

        private static IEnumerable<PackDataModel> packDataModels;

        public static IEnumerable<PackDataModel> ReadAll()
        {
            // An empty cache counts as unread, so when no pack loads, each later call tries the
            // Resources files again.
            if (packDataModels == null || !packDataModels.Any())
            {
                packDataModels = GetPackDataModels().ToList();
            }

            return packDataModels;
        }

        private static IEnumerable<PackDataModel> GetPackDataModels()
        {
            for (var i = 1; i <= PacksCount; i++)
            {
                var packFileName = string.Format(PacksFileTemplate, i);
                // The as cast gives null both for a missing asset and for a non-text asset; in
                // either case the pack is logged and skipped.
                var packFile = Resources.Load(packFileName) as TextAsset;
                if (packFile == null)
                {
                    LoggerService.Log($"PackDataReaderService -> Unable to read file: {packFileName}");

                    continue;
                }

                // Each pack line is expected as "key value"; a line without a space throws here.
                // Empty lines, such as the one after a final newline, are skipped.
                var packData = packFile.text
                    .Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(o => o.Split(' ')[1])
                    .ToList();

                // Entries by position are: 0 the pack Guid, 1 the enabled flag, 2 the name and 3
                // the level count. Only the word after the first space is kept, so a name with
                // spaces shortens to its first word. The Guid constructor, bool.Parse and
                // int.Parse throw on malformed text.
                var isEnabled = bool.Parse(packData[1]);
                if (!isEnabled)
                {
                    // Disabled packs are skipped before their level files are touched, so a
                    // disabled pack's levels need not exist.
                    continue;
                }

                var count = int.Parse(packData[3]);
                var packDataModel = new PackDataModel
                {
                    Id = new Guid(packData[0]),
                    Name = packData[2],
                    Levels = GetLevelDataModels(i, count).ToList()
                };

                yield return packDataModel;
            }
        }

        /// <summary>
        /// Lazy iterator that the PackDataModel initializer forces with ToList, so every level file
        /// of an enabled pack is read while that pack is built. A missing level file is left out,
        /// so Levels can hold fewer than count entries.
        /// </summary>
        private static IEnumerable<LevelDataModel> GetLevelDataModels(int index, int count)
        {
            for (var i = 1; i <= count; i++)
            {
                var levelFileName = string.Format(LevelFileTemplate,index, i);
                var levelFile = Resources.Load(levelFileName) as TextAsset;
                if (levelFile == null)
                {
                    LoggerService.Log($"PackDataReaderService -> Unable to read file: {levelFileName}");

                    continue;
                }

                // Unlike the pack file, Split keeps empty entries here, so list indexes match the
                // file's lines counted from zero.
                var levelData = levelFile.text.Split('\n').ToList();
                var levelDataModel = new LevelDataModel();

                FillLevelProperties(levelDataModel, levelData);
                FillLevelMap(levelDataModel, levelData);
                FillLevelSolution(levelDataModel, levelData);

                yield return levelDataModel;
            }
        }

        /// <summary>
        /// Entry 0 holds the id, entry 3 the name and entry 21 the move count, each as "key value".
        /// A file with fewer than 22 entries throws ArgumentOutOfRangeException.
        /// </summary>
        private static void FillLevelProperties(LevelDataModel level, List<string> data)
        {
            level.Id = new Guid(data[0].Split(' ')[1]);
            level.Name = data[3].Split(' ')[1];
            level.Moves = int.Parse(data[21].Split(' ')[1]);
        }

        /// <summary>
        /// Map rows are entries 5 to 16, twelve rows in all. The row position becomes Y starting at
        /// 0 and the character position becomes X, so an entry 5 of "X12" gives a red block at (1,
        /// 0) and a blue block at (2, 0).
        /// </summary>
        private static void FillLevelMap(LevelDataModel level, List<string> data)
        {
            level.Map = new List<BlockModel>();

            var y = 0;
            
            for (var line = 5; line < 17; line++)
            {
                var x = 0;

                // Each character is trimmed on its own, so spaces and a trailing carriage return
                // become empty and are skipped like X. Characters other than 0 to 4 leave Color
                // null and are dropped at the null check. Every skipped character still advances
                // x.
                foreach (var item in data[line].Select(c => c.ToString(CultureInfo.InvariantCulture).Trim()))
                {
                    if (item != "X" && !string.IsNullOrEmpty(item))
                    {
                        var block = new BlockModel();
                        
                        if (item == "0")
                        {
                            block.Color = PrefabsBlocks.SquareWall;
                        }

                        if (item == "1")
                        {
                            block.Color = PrefabsBlocks.SquareRed;
                        }

                        if (item == "2")
                        {
                            block.Color = PrefabsBlocks.SquareBlue;
                        }

                        if (item == "3")
                        {
                            block.Color = PrefabsBlocks.SquareYellow;
                        }

                        if (item == "4")
                        {
                            block.Color = PrefabsBlocks.SquareGreen;
                        }

                        block.X = x;
                        block.Y = y;

                        if (block.Color != null)
                        {
                            level.Map.Add(block);
                        }
                    }

                    x++;
                }

                y++;
            }
        }

        /// <summary>
        /// Lines 18 to 20 hold the 3 target rows, parsed like the map.
        /// </summary>
        private static void FillLevelSolution(LevelDataModel level, List<string> data)
        {
            // Same parsing rules as FillLevelMap, but Y restarts at 0 and blocks go into Solution.
            level.Solution = new List<BlockModel>();

            var y = 0;

            for (var line = 18; line < 21; line++)
            {
                var x = 0;

                foreach (var item in data[line].Select(c => c.ToString(CultureInfo.InvariantCulture).Trim()))
                {
                    if (item != "X" && !string.IsNullOrEmpty(item))
                    {
                        var block = new BlockModel();
                        
                        if (item == "0")
                        {
                            block.Color = PrefabsBlocks.SquareWall;
                        }

                        if (item == "1")
                        {
                            block.Color = PrefabsBlocks.SquareRed;
                        }

                        if (item == "2")
                        {
                            block.Color = PrefabsBlocks.SquareBlue;
                        }

                        if (item == "3")
                        {
                            block.Color = PrefabsBlocks.SquareYellow;
                        }

                        if (item == "4")
                        {
                            block.Color = PrefabsBlocks.SquareGreen;
                        }

                        block.X = x;
                        block.Y = y;

                        if (block.Color != null)
                        {
                            level.Solution.Add(block);
                        }
                    }

                    x++;
                }

                y++;
            }
        }
    }
}
