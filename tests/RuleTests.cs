/*
 * xUnit tests that build small block boards and check the game's rules. They cover nearest-block
 * search, swipe moves, solution matching, pack and level unlocking, stored completion marks and
 * their migration, session counting, the HTTP queue and ad frequency. The helpers Board,
 * FreshPacks and Swipe set up the state that the assertions then read. Board starts a new scene on
 * each call, so a test that calls it several times only sees the last board. Tests in the "Engine"
 * collection share preferences and the printed log, and xUnit runs tests in one collection one
 * after another, not in parallel.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common.Data;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Models.Primitives;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Constants;
using Assets.Scripts.Level.Services;
using UnityEngine;
using Xunit;

namespace Tests
{
    [Collection("Engine")]
    public class RuleTests
    {
        /// <summary>
        /// Builds a fresh scene from (X, Y, Color) tuples and returns the created objects. Tests
        /// index the result by tuple position, so board[0] is the first block passed.
        /// </summary>
        private static List<GameObject> Board(params (int X, int Y, string Color)[] blocks)
        {
            EngineCollection.NewScene();
            var objects = LevelBlockInitializerService.InitializeBlocks(blocks.Select(b => new BlockModel { X = b.X, Y = b.Y, Color = b.Color }).ToList());
            // Advances 120 frames before returning, so queries run against a scene that has
            // already been updated.
            EngineCollection.Frames(120);
            return objects;
        }

        private static void FreshPacks()
        {
            // Clears every stored preference so that unlock and completion marks from earlier
            // tests are gone before the packs are rebuilt. After GetNext, PackService.GetCurrent
            // returns the first pack, which the later tests read.
            PlayerPrefs.DeleteAll();
            PackService.InitializePacks();
            PackService.GetNext();
        }

        private static LevelMovementModel Swipe(float fromX, float fromY, float toX, float toY)
        {
            // Resets recorded moves, presses at the start point and releases at the end point,
            // calling the touch service right after each one. It then runs one frame and pops the
            // move, which is null when nothing was recorded.
            LevelMovesStateService.Initialize();
            Engine.Press(fromX, fromY);
            LevelTouchService.OnTouchStart();
            Engine.Release(toX, toY);
            LevelTouchService.OnTouchEnd();
            EngineCollection.Frames(1);
            return LevelMovesStateService.Pop();
        }

        [Fact]
        public void FindNearestTakesTheClosestBlockInEachDirection()
        {
            // The red block at (4, 5) is the subject. Up finds (4, 3) rather than (4, 2) and Right
            // finds (8, 5) rather than (9, 5), so only the closest block counts. Up means smaller
            // Y.
            var board = Board((4, 5, PrefabsBlocks.SquareRed), (4, 2, PrefabsBlocks.SquareWall), (4, 3, PrefabsBlocks.SquareRed),
                (4, 9, PrefabsBlocks.SquareWall), (1, 5, PrefabsBlocks.SquareGreen), (8, 5, PrefabsBlocks.SquareWall), (9, 5, PrefabsBlocks.SquareWall));
            var matrix = new LevelBlockMatrixService();

            Assert.Equal((4, 3), Cell(matrix.FindNearest(board, board[0], ObjectDirection.Up)));
            Assert.Equal((4, 9), Cell(matrix.FindNearest(board, board[0], ObjectDirection.Down)));
            Assert.Equal((1, 5), Cell(matrix.FindNearest(board, board[0], ObjectDirection.Left)));
            Assert.Equal((8, 5), Cell(matrix.FindNearest(board, board[0], ObjectDirection.Right)));
            // board[4] is the green block at (1, 5), which has nothing to its left, so the search
            // returns null.
            Assert.Null(matrix.FindNearest(board, board[4], ObjectDirection.Left));
            // ConvertToBlock reports the colour as "Red", not as the prefab path that was passed
            // in.
            Assert.Equal("Red", matrix.ConvertToBlock(board[0]).Color);
        }

        /// <summary>
        /// Projects a block to a tuple so that Assert.Equal can compare cells by value.
        /// </summary>
        private static (int, int) Cell(BlockModel block) => (block.X, block.Y);

        [Fact]
        public void AMoveIsRecordedToTheCellBeforeTheTarget()
        {
            FreshPacks();
            Board((2, 5, PrefabsBlocks.SquareRed), (7, 5, PrefabsBlocks.SquareWall));
            // Swiping right from the red block at (2, 5) toward the wall at (7, 5) records the
            // move to (6, 5), the cell just before the wall.
            var right = Swipe(-2.25f, 0.45f, 1f, 0.45f);
            Board((2, 5, PrefabsBlocks.SquareRed), (2, 1, PrefabsBlocks.SquareWall));
            // Swiping up with a wall at (2, 1) ends at (2, 2).
            var up = Swipe(-2.25f, 0.45f, -2.25f, 5f);
            Board((2, 5, PrefabsBlocks.SquareRed));
            // With nothing below the block, no move is recorded, and a "No target Down" line is
            // logged instead.
            var none = Swipe(-2.25f, 0.45f, -2.25f, -5f);

            Assert.Equal((2, 5, 6, 5), (right.X1, right.Y1, right.X2, right.Y2));
            Assert.Equal((2, 5, 2, 2), (up.X1, up.Y1, up.X2, up.Y2));
            Assert.Null(none);
            Assert.Contains("log: No target Down", EngineCollection.Printed);
        }

        [Theory]
        [InlineData(5, 8, "square_red", 6, 8, true)]
        [InlineData(0, 11, "square_red", 1, 11, true)]
        [InlineData(5, 8, "square_yellow", 6, 8, false)]
        [InlineData(5, 8, "square_red", 5, 9, false)]
        public void TheTargetShapeSolvesAnywhereButOnlyInItsColours(int x1, int y1, string color, int x2, int y2, bool solved)
        {
            // The second block's prefab is built from the raw colour string. The solution shape is
            // two reds side by side, so the board is solved only by a red horizontal pair at any
            // position. For example, (0, 11) with (1, 11) is solved, while a yellow partner or a
            // vertical pair at (5, 9) is not.
            Board((x1, y1, PrefabsBlocks.SquareRed), (x2, y2, "Prefabs/" + color));
            LevelSolutionInitializerService.Initialize(new List<BlockModel>
            {
                new BlockModel { X = 0, Y = 0, Color = PrefabsBlocks.SquareRed },
                new BlockModel { X = 1, Y = 0, Color = PrefabsBlocks.SquareRed }
            });
            EngineCollection.Frames(60);

            Assert.Equal(solved, LevelBlockSolutionService.IsSolved(
                GameObject.FindGameObjectsWithTag(BlockTags.Movable).ToList(), GameObject.FindGameObjectsWithTag(BlockTags.Solution).ToList()));
            // ConvertToMap keeps the solution cells in the order (0, 0), (1, 0).
            Assert.Equal(new[] { (0, 0), (1, 0) }, new LevelSolutionMatrixService().ConvertToMap(GameObject.FindGameObjectsWithTag(BlockTags.Solution).ToList()).Select(Cell));
        }

        [Fact]
        public void LevelsAndPacksUnlockInOrder()
        {
            FreshPacks();
            var packs = PackService.GetAll().ToList();

            // At the start, only the first pack and its first level are unlocked. The list is
            // fetched again after each completion, and the assertions read the new flags.
            Assert.Equal((true, true, false, false), (packs[0].IsUnlocked, packs[0].Levels[0].IsUnlocked, packs[0].Levels[1].IsUnlocked, packs[1].IsUnlocked));
            LevelService.SetCompleted(packs[0].Levels[0]);
            packs = PackService.GetAll().ToList();
            Assert.Equal((true, false), (packs[0].Levels[1].IsUnlocked, packs[1].IsUnlocked));
            LevelService.SetCompleted(packs[0].Levels[1]);
            packs = PackService.GetAll().ToList();
            // Completing both levels of pack 0 marks it completed and unlocks pack 1, but only
            // pack 1's first level.
            Assert.Equal((true, true, true, false), (packs[0].IsCompleted, packs[1].IsUnlocked, packs[1].Levels[0].IsUnlocked, packs[1].Levels[1].IsUnlocked));
        }

        [Fact]
        public void NextLevelGoesOnIntoTheNextPackAndWrapsRound()
        {
            FreshPacks();
            var packs = PackService.GetAll().ToList();

            // From the last level of pack 0, GetNext moves into pack 1 and makes that pack
            // current. After pack 1's last level, it wraps back to the very first level, and every
            // call returns the same instances that GetAll returned.
            LevelService.SetCurrent(packs[0].Levels[1]);
            Assert.Same(packs[1].Levels[0], LevelService.GetNext());
            Assert.Same(packs[1], PackService.GetCurrent());
            Assert.Same(packs[1].Levels[1], LevelService.GetNext());
            Assert.Same(packs[0].Levels[0], LevelService.GetNext());
        }

        [Fact]
        public void CompletedMarksAreStoredPerLevel()
        {
            FreshPacks();
            var levels = PackService.GetCurrent().Levels;

            LevelService.SetCompleted(levels[0]);
            // The completed mark survives rebuilding the packs, so it is read back from storage
            // rather than kept only on the level object.
            PackService.InitializePacks();

            Assert.True(LevelService.GetCompleted(levels[0]));
            Assert.False(LevelService.GetCompleted(levels[1]));
            Assert.True(PackService.GetAll().First().Levels[0].IsCompleted);
        }

        [Fact]
        public void PreferencesAndPlayerDataReadEachOthersMarks()
        {
            FreshPacks();
            var levels = PackService.GetCurrent().Levels;

            // The two services share marks keyed by the level Id string. Completed and perfect are
            // stored separately, so setting one does not set the other.
            PlayerDataService.SetCompleteLevel(levels[0].Id.ToString());
            LevelService.SetPerfect(levels[1]);

            Assert.True(LevelService.GetCompleted(levels[0]));
            Assert.False(LevelService.GetPerfect(levels[0]));
            Assert.True(PlayerDataService.GetPerfectLevel(levels[1].Id.ToString()));
            Assert.False(PlayerDataService.GetCompleteLevel(levels[1].Id.ToString()));
        }

        [Fact]
        public void MigrationCopiesOnlyTrueLegacyMarks()
        {
            PlayerPrefs.DeleteAll();
            var complete = "Complete_" + Game.Level11;
            var perfect = "Perfect_" + Game.Level11;
            // Seeds legacy marks for the first level: completed is true, perfect is false.
            LegacyPreferencesDataService.SetBool(complete, true);
            LegacyPreferencesDataService.SetBool(perfect, false);
            try
            {
                FreshPacks();
                var level = PackService.GetCurrent().Levels[0];

                Assert.Equal((true, false), (level.IsCompleted, level.IsPerfect));
                Assert.True(PreferencesDataService.GetBool(complete));
                // Only the true mark is copied into the current preferences. The false perfect
                // mark never creates a key.
                Assert.False(PlayerPrefs.HasKey(perfect));
            }
            finally
            {
                // Resets the legacy mark even when an assertion throws, so later tests start
                // without it.
                LegacyPreferencesDataService.SetBool(complete, false);
            }
        }

        [Fact]
        public void SessionIndexCountsUpFromOneSessionToTheNext()
        {
            PlayerPrefs.DeleteAll();
            GameSessionService.Initialize();
            var first = GameSessionService.GetSessionId();
            GameSessionService.Initialize();

            // The index is 1 after the first Initialize on empty preferences and rises by one per
            // session. Each session also gets a new id.
            Assert.Equal(2, GameSessionService.GetSessionIndex());
            Assert.NotEqual(first, GameSessionService.GetSessionId());
        }

        [Fact]
        public void QueueKeepsItsOrderAndDropsWhatWasSent()
        {
            var first = new HttpQueueItem { Data = "first" };
            var second = new HttpQueueItem { Data = "second" };
            HttpQueueService.Push(first);
            HttpQueueService.Push(second);

            // Pop returns the oldest item without removing it, so it returns the same item until
            // Remove is called. Pop on an empty queue returns null.
            Assert.Same(first, HttpQueueService.Pop());
            Assert.Same(first, HttpQueueService.Pop());
            HttpQueueService.Remove(first);
            Assert.Same(second, HttpQueueService.Pop());
            HttpQueueService.Remove(second);
            Assert.Null(HttpQueueService.Pop());
        }

        [Fact]
        public void AnAdShowsOnEveryFifthLevelAndNotAgainOnReload()
        {
            EngineCollection.NewScene();
            var shown = new List<int>();
            for (var level = 1; level <= 10; level++)
            {
                LevelAdvertisingService.OnNextLevel();
                LevelAdvertisingService.OnLoadLevel();
                LevelAdvertisingService.OnLoadLevel();
                // The count is cumulative over the log. An ad appears after the fifth and tenth
                // levels only, and the two loads of each level never add a second one.
                shown.Add(EngineCollection.Printed.Count(l => l == "ad: shown betweenLevelsAd"));
            }

            Assert.Equal(new[] { 0, 0, 0, 0, 1, 1, 1, 1, 1, 2 }, shown);
        }
    }
}
