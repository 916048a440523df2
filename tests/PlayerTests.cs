/*
 * Plays the whole game end to end through Game.Run and checks its printed output, its dumps and
 * the prefs file it leaves. Classes that keep the output in a static field run their script once,
 * when the class is first used, and every fact in that class checks the same run. ProgressTests
 * makes two runs on one data folder, and CampaignTests routes the Player's posts through a
 * Listener. Game.Shows cuts the output into the dumps printed by each show line.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        [Fact]
        public void BootCountsTheSessionAndOpensTheMenu()
        {
            var data = Game.NewDataDir();
            // The data folder is named here so the test can read PlayerPrefs.txt afterwards; a
            // first boot leaves the session index at 1.
            var output = Game.Run(Game.ToMenu, data);

            Assert.Contains("scene: LoaderScene\n", output);
            Assert.Contains("scene: MenuScene\nanalytics: screen Menu", output);
            Assert.Contains("SessionIndexKey=1", File.ReadAllText(Path.Combine(data, "PlayerPrefs.txt")));
        }

        [Fact]
        public void InertButtonLeavesPlayWorkingAndBackQuits()
        {
            // Taps at (2, 1) and (-2, -3) come first, and Play at (-2, 1) must still open the pack
            // screen. The first back returns to the menu and the second must make quit the last
            // line printed.
            var output = Game.Run(Game.ToMenu + "tap 2 1\nwait 1\ntap -2 -3\nwait 1\ntap -2 1\nwait 2\nback\nwait 2\nback\nwait 1\n");

            Assert.Contains("scene: PackScene", output);
            Assert.EndsWith("scene: MenuScene\nanalytics: screen Menu (version 1.0)\nquit\n", output);
        }

        [Fact]
        public void SocialButtonsOpenTheirPagesAndTheMenuComesBack()
        {
            // Each tap along y = -7.3 must print its page's url and then reload the menu scene.
            var output = Game.Run(Game.ToMenu + "tap -2 -7.3\nwait 2\ntap 0 -7.3\nwait 2\ntap 2 -7.3\nwait 2\n");

            Assert.Contains("url: fb://page/000000000000000\nscene: MenuScene", output);
            Assert.Contains("url: twitter:///user?screen_name=melvinix\nscene: MenuScene", output);
            Assert.Contains("url: https://plus.google.com/+melvinix\nscene: MenuScene", output);
        }
    }

    public class PackTests
    {
        [Fact]
        public void PreviousAndNextChangePackAndWrapRound()
        {
            // The next arrow is at x = 3.75. The dumps are pack one, then pack two after one next,
            // pack one again after a second next (a wrap with two packs), and pack two after
            // previous from pack one.
            var next = "tap 3.75 0\nwait 2\nshow\n";
            var output = Game.Run(Game.ToPack + "show\n" + next + next + "tap -3.75 0\nwait 2\nshow\n");
            var shows = Game.Shows(output);

            Assert.Contains("logo_pack_001", shows[0]);
            // On a fresh start only the first tile is open and the second is locked.
            Assert.Contains("level_button_notcompleted(Clone)\" tag Level at (-2.16, 2.16)", shows[0]);
            Assert.Contains("level_button_locked(Clone)\" tag Level at (-0.72, 2.16)", shows[0]);
            Assert.Contains("logo_pack_002", shows[1]);
            Assert.Equal(2, Game.Count(shows[1], "level_button_locked(Clone)"));
            Assert.Contains("logo_pack_001", shows[2]);
            Assert.Contains("logo_pack_002", shows[3]);
        }

        [Fact]
        public void OpenTileOpensItsLevelAndLockedTileDoesNothing()
        {
            // The locked tile is tapped before the show and the open tile after it.
            var output = Game.Run(Game.ToPack + "tap -0.72 2.16\nwait 2\nshow\ntap -2.16 2.16\nwait 2\n");

            // The level scene must load only after the dump, which shows that the locked tile
            // opened nothing.
            Assert.True(output.IndexOf("scene: LevelScene") > output.IndexOf("- \"Main Camera\""));
            // EndsWith checks that the level load is the last thing printed, ending with the ads
            // start-up.
            Assert.EndsWith("scene: LevelScene\nanalytics: screen Level 1-1 (version 1.0)\nanalytics: event Navigation / Level Load / Level 1-1 (version 1.0)\nads: initialised YOUR_ADS_GAME_ID\n", output);
        }
    }

    /// <summary>One level played: a swipe to nothing, a slide, undo, reload and back.</summary>
    public class LevelTests
    {
        /// <summary>
        /// The script does a right swipe from (-2.25, 2.25) that has nothing to reach, then an
        /// upward swipe from (2.25, 0.45), then show. It then does undo and show, reload and show,
        /// and finally back.
        /// </summary>
        private static readonly string Output = Game.Run(Game.ToLevel +
            "swipe -2.25 2.25 0 2.25\nwait 1\nswipe 2.25 0.45 2.25 3\nwait 1\nshow\n" + Game.Undo + "show\n" + Game.Reload + "show\nback\nwait 2\n");

        [Fact]
        public void SwipeSlidesToTheNearestBlockAndCountsDown()
        {
            var shows = Game.Shows(Output);

            Assert.Contains("log: No target Right", Output);
            // The block swiped right stays put, while the block swiped up stops at y 2.25, the
            // last cell below the wall at 3.15.
            Assert.Contains("square_red(Clone)\" tag MovableElement at (-2.25, 2.25)", shows[0]);
            Assert.Contains("square_red(Clone)\" tag MovableElement at (2.25, 2.25)", shows[0]);
            Assert.Contains("square_blue(Clone)\" tag WallElement at (2.25, 3.15)", shows[0]);
            // The counter reads 1 here, 2 after undo and 2 after reload, so the level starts at 2
            // and the swipe to nothing costs no move.
            Assert.Contains("level_button_moves_1", shows[0]);
        }

        [Fact]
        public void UndoPutsTheBlockBackAndGivesTheMoveBack()
        {
            var shows = Game.Shows(Output);

            Assert.Contains("square_red(Clone)\" tag MovableElement at (2.25, 0.45)", shows[1]);
            Assert.Contains("level_button_moves_2", shows[1]);
        }

        [Fact]
        public void ReloadReportsTheAttemptAndRestartsTheLevel()
        {
            // After the undo the reload reports 0 moves, empty move data and not completed; the
            // text keeps the two spaces between fields.
            Assert.Contains("\"LevelId\": \"" + Game.Level11 + "\",  \"ClientVersion\": \"1.0\",  \"Moves\": \"0\",  \"MovesData\": \"\",  \"IsCompleted\": \"False\"", Output);
            // The text after the reload event must contain a fresh load of level 1-1.
            Assert.Contains("scene: LevelScene\nanalytics: screen Level 1-1", Output.Split("Level Reload")[1]);
            Assert.Contains("level_button_moves_2", Game.Shows(Output)[2]);
        }

        [Fact]
        public void BackReturnsToThePackScreen()
        {
            Assert.EndsWith("Level Quit / Level 1-1 (version 1.0)\nscene: PackScene\nanalytics: screen Pack (version 1.0)\n", Output);
        }

        [Fact]
        public void ScreensAndLevelEventsReachTheTracker()
        {
            // Only tracker lines carrying the version suffix count, and each name below must
            // appear among them.
            var tracked = string.Join("\n", Output.Split('\n').Where(l => l.StartsWith("analytics: ") && l.EndsWith("(version 1.0)")));

            foreach (var line in new[] { "screen Menu", "screen Pack", "screen Level 1-1", "Level Load", "Level Undo", "Level Reload", "Level Quit" })
            {
                Assert.Contains(line, tracked);
            }
        }
    }

    /// <summary>Pack one solved, once over its moves, then a restart.</summary>
    public class ProgressTests
    {
        private static readonly string Data = Game.NewDataDir();
        /// <summary>
        /// The first run plays level 1-1 in three swipes, then solves 1-2 in one, which loads 2-1.
        /// Back then shows the pack-two screen, and previous shows pack one.
        /// </summary>
        private static readonly string First = Game.Run(Game.ToLevel +
            "swipe 2.25 0.45 2.25 -5\nwait 1\nswipe 2.25 -3.15 2.25 5\nwait 1\nswipe -2.25 2.25 0 2.25\nwait 4\n" + Game.Solve12 +
            "back\nwait 2\nshow\ntap -3.75 0\nwait 2\nshow\n", Data);
        /// <summary>
        /// This initializer runs after First's, so the second run starts from the folder the first
        /// run left.
        /// </summary>
        private static readonly string Second = Game.Run(Game.ToPack + "show\ntap -2.16 2.16\nwait 2.5\n" + Game.Reload, Data);

        [Fact]
        public void SolvingSavesTheLevelReportsItAndOpensTheNextIntoTheNextPack()
        {
            var shows = Game.Shows(First);

            Assert.Contains("Level Completed / Level 1-1", First);
            // Three moves are reported, each as four numbers, joined by semicolons.
            Assert.Contains("\"Moves\": \"3\",  \"MovesData\": \"7,5,7,9;7,9,7,3;2,3,6,3\",  \"IsCompleted\": \"True\"", First);
            Assert.Contains("Level Completed / Level 1-2 (version 1.0)\n", First);
            Assert.Contains("scene: LevelScene\nanalytics: screen Level 2-1", First);
            Assert.Contains("logo_pack_002", shows[0]);
            Assert.Contains("level_button_notcompleted(Clone)\" tag Level at (-2.16, 2.16)", shows[0]);
            // Level 1-1, solved in three moves, is only completed, while 1-2, solved in one, is
            // perfect.
            Assert.Contains("level_button_completed(Clone)\" tag Level at (-2.16, 2.16)", shows[1]);
            Assert.Contains("level_button_completed_perfect(Clone)\" tag Level at (-0.72, 2.16)", shows[1]);
        }

        [Fact]
        public void ProgressSurvivesARestart()
        {
            var shows = Game.Shows(Second);

            Assert.Contains("level_button_completed(Clone)\" tag Level at (-2.16, 2.16)", shows[0]);
            Assert.Contains("level_button_completed_perfect(Clone)\" tag Level at (-0.72, 2.16)", shows[0]);
            // Two boots on one folder leave the session index at 2.
            Assert.Contains("SessionIndexKey=2", File.ReadAllText(Path.Combine(Data, "PlayerPrefs.txt")));
        }

        [Fact]
        public void UserCodeIsKeptAndTheClientVersionIsTheInstalledOne()
        {
            // Takes the 36 characters after the first user code the first run reported.
            var code = First.Split("\"UserCode\": \"")[1].Substring(0, 36);

            // The second run's reload must report the same code, so the code survived the restart.
            Assert.Contains("\"UserCode\": \"" + code + "\",  \"LevelId\": \"" + Game.Level11 + "\",  \"ClientVersion\": \"1.0\"", Second);
        }

        [Fact]
        public void LegacyMarksAreTakenOverAtBoot()
        {
            var data = Game.NewDataDir();
            // Before the first boot a legacy preferences file marks level 1-1 perfect and
            // complete, with values written as boolean:true.
            File.WriteAllText(Path.Combine(data, "SharedPreferences.RuneKeeper.Preferences.txt"), "Perfect_" + Game.Level11 + "=boolean:true\nComplete_" + Game.Level11 + "=boolean:true\n");
            var output = Game.Run(Game.ToPack + "show\n", data);

            Assert.Contains("level_button_completed_perfect(Clone)\" tag Level at (-2.16, 2.16)", Game.Shows(output)[0]);
            Assert.Contains("level_button_notcompleted(Clone)\" tag Level at (-0.72, 2.16)", Game.Shows(output)[0]);
            // Boot must copy the mark into PlayerPrefs as Complete_ with the id and True.
            Assert.Contains("Complete_" + Game.Level11 + "=True", File.ReadAllText(Path.Combine(data, "PlayerPrefs.txt")));
        }
    }

    /// <summary>Five levels solved and a reload, with the level service on this machine.</summary>
    public class CampaignTests
    {
        private static readonly Listener Service = new Listener();
        /// <summary>
        /// The listener's address is passed as the proxy, so every post from this run reaches it.
        /// </summary>
        private static readonly string Output = Game.Run(Game.ToLevel + Game.Solve11 + Game.Solve12 + Game.Solve21 + Game.Solve22 + Game.Solve11 + Game.Reload, null, Service.Url);

        [Fact]
        public void EveryFifthSolvedLevelShowsAnAdOnce()
        {
            Assert.Equal(1, Game.Count(Output, "ads: initialised"));
            Assert.Equal(1, Game.Count(Output, "ad: shown betweenLevelsAd"));
            // The single ad must come straight after the load event of level 1-2.
            Assert.Contains("scene: LevelScene\nanalytics: screen Level 1-2 (version 1.0)\nanalytics: event Navigation / Level Load / Level 1-2 (version 1.0)\nad: shown betweenLevelsAd\n", Output);
            // A level scene must load again after the reload.
            Assert.Contains("scene: LevelScene", Output.Split("Level Reload")[1]);
        }

        [Fact]
        public void ResultsArePostedToTheLevelServiceInOrder()
        {
            // Six posts are sent, five completions and the reload, and all of them are answered
            // 200.
            Assert.Equal(6, Game.Count(Output, "-> ok"));
            Assert.Equal(6, Service.Requests.Count);
            // Each request line holds the absolute URL because the listener is reached as a proxy.
            Assert.All(Service.Requests, r => Assert.StartsWith("POST http://levelservices.example/api/blocks/level/data/add HTTP/1.1", r));
            // Read in order, the posts are the five solved levels and then the reload.
            Assert.Equal(new[] { "True", "True", "True", "True", "True", "False" }, Service.Requests.Select(r => r.Split("\"IsCompleted\": \"")[1].Split('"')[0]));
            Assert.Contains("\"LevelId\": \"" + Game.Level12 + "\"", Service.Requests[1]);
        }

        [Fact]
        public void AFailedPostIsSentAgainByTheNextSceneAndTheGameGoesOn()
        {
            // The listener answers 500 to the first post only.
            using var service = new Listener(1);
            var output = Game.Run(Game.ToLevel + Game.Reload + Game.Reload, null, service.Url);

            Assert.Equal(1, Game.Count(output, "} -> 500 Internal Server Error"));
            Assert.Equal(2, Game.Count(output, "-> ok"));
            // Three requests arrive: the first reload's post, which fails, that same post sent
            // again, and the second reload's post.
            Assert.Equal(3, service.Requests.Count);
            // The resent request carries the same body as the failed one.
            Assert.Equal(service.Requests[0].Split("\r\n\r\n")[1], service.Requests[1].Split("\r\n\r\n")[1]);
            // The initial load and the two reloads all happen, so the failed post does not stop
            // play.
            Assert.Equal(3, Game.Count(output, "scene: LevelScene"));
        }
    }
}
