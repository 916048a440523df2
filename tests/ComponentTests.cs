/*
 * Tries the game's components inside the test process. Each test starts a fresh "Test" scene
 * through EngineCollection.NewScene and builds objects either directly or from prefab files under
 * Tests/ in Resources. It then steps whole frames and checks the lines the engine printed into
 * EngineCollection.Printed or the scene dump from Engine.Show. The class joins the "Engine"
 * collection because the scene is static, so these tests must not run alongside other in-process
 * tests.
 */
using System.Linq;
using System.Threading;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Menu.Components;
using Assets.Scripts.Menu.Configurations;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The components a scene builder puts on objects, each tried in a scene of its own.</summary>
    [Collection("Engine")]
    public class ComponentTests
    {
        /// <summary>
        /// Counts only the lines printed since Printed was last cleared, which is why the test
        /// clears it before each step it measures.
        /// </summary>
        private static int Forwarded() => EngineCollection.Printed.Count(l => l.StartsWith("log: ExternalLoggerComponent -> HandleLog"));

        /// <summary>Placed as a scene builder does, from a prefab with its fields set.</summary>
        private static GameObject Place(string prefab)
        {
            // Clones the template at the origin with no rotation; the cast needs the path to name
            // a prefab, which loads as a GameObject.
            return (GameObject) Object.Instantiate(Resources.Load("Tests/" + prefab), Vector3.zero, Quaternion.identity);
        }

        [Fact]
        public void ExternalLoggerForwardsEachMessageOnceAndNoneAfterDisable()
        {
            EngineCollection.NewScene();
            var logger = new GameObject("logger");
            logger.AddComponent<ExternalLoggerComponent>();
            // One frame lets the new component finish starting up, and clearing Printed afterwards
            // keeps whatever it printed then out of the count.
            EngineCollection.Frames(1);
            EngineCollection.Printed.Clear();

            Debug.Log("one");
            Assert.Equal(1, Forwarded());
            // The forwarded text is the message followed by a line that begins with this class's
            // name, so it carries where the log call came from and not only the message.
            Assert.Contains(EngineCollection.Printed, l => l.StartsWith("log: ExternalLoggerComponent -> HandleLog: one\nComponentTests:"));
            // The destroy takes effect over the next frame, and after that the log of "two" must
            // reach no handler.
            Object.Destroy(logger);
            EngineCollection.Frames(1);
            EngineCollection.Printed.Clear();
            Debug.Log("two");
            Assert.Equal(0, Forwarded());
        }

        [Fact]
        public void GuiLoggerShowsRecentMessagesForTenSecondsOnlyWhenEnabled()
        {
            EngineCollection.NewScene();
            // The bare component keeps its fields at their defaults and must draw nothing, whereas
            // the gui_logger prefab below sets those fields.
            new GameObject("quiet").AddComponent<GuiLoggerComponent>();
            Debug.Log("unseen");
            EngineCollection.Frames(1);
            Assert.DoesNotContain("gui:", Engine.Show());

            Place("gui_logger");
            Debug.Log("recent message");
            EngineCollection.Frames(1);
            Assert.Contains("gui: recent message", Engine.Show());
            // Sleeps 10.2 seconds of real time, just past the ten-second window, and two frames
            // then give the component time to redraw without the message.
            Thread.Sleep(10200);
            EngineCollection.Frames(2);
            Assert.DoesNotContain("gui:", Engine.Show());
        }

        [Fact]
        public void LifeCycleLoggerLogsItsObjectsLife()
        {
            EngineCollection.NewScene();
            var placed = Place("crate");
            EngineCollection.Frames(1);
            Object.Destroy(placed);
            EngineCollection.Frames(1);

            // The comparison is exact and ordered: one frame after placement gives awaken, enabled
            // and started, and the destroy gives disabled, so an extra or reordered Crate line
            // fails it.
            Assert.Equal(new[] { "log: Crate awaken", "log: Crate enabled", "log: Crate started", "log: Crate disabled" },
                EngineCollection.Printed.Where(l => l.StartsWith("log: Crate")));
        }

        [Fact]
        public void GlowsRotateForwardAndBackwardAtTheirSpeed()
        {
            EngineCollection.NewScene();
            Object.Instantiate(Resources.Load("prefabs/effects/glow_beta_blue_light"), Vector3.zero, Quaternion.identity);
            Object.Instantiate(Resources.Load("prefabs/effects/glow_beta_blue_dark"), Vector3.zero, Quaternion.identity);
            // After 60 frames both glows have turned by the same 5.0 degrees, the light one
            // forward and the dark one backward.
            EngineCollection.Frames(60);

            Assert.Contains("glow_beta_blue_light(Clone)\" tag Untagged at (0.00, 0.00) rotated 5.0", Engine.Show());
            Assert.Contains("glow_beta_blue_dark(Clone)\" tag Untagged at (0.00, 0.00) rotated -5.0", Engine.Show());
        }

        [Fact]
        public void ShadowFollowsAndPressedButtonShrinksAndComesBack()
        {
            EngineCollection.NewScene();
            // Builds the edit button from its menu configuration, and the same call brings its
            // shadow, which the dump shows at (2, 1) with scale 1.2.
            var button = AbstractInitializerService.Initialize(MenuButtonConfiguration.ButtonEdit);
            EngineCollection.Frames(60);
            Assert.Contains("button_menu_shadow(Clone)\" tag Untagged at (2.00, 1.00) scale 1.20", Engine.Show());

            // Pressing and releasing at the button's own position counts as a tap on it.
            Engine.Press(2f, 1f);
            Engine.Release(2f, 1f);
            EngineCollection.Frames(6);
            // Six frames after the release the button is still shrunk below 0.95.
            Assert.True(button.transform.localScale.x < 0.95f);
            EngineCollection.Frames(30);
            // By 36 frames it is back to exactly 1, and no MenuShrinkComponent remains on it, so
            // the shrink exists only while a press plays out.
            Assert.Equal(1f, button.transform.localScale.x);
            Assert.Null(button.GetComponent<MenuShrinkComponent>());

            // Destroying the button must also remove its shadow within two frames.
            Object.Destroy(button);
            EngineCollection.Frames(2);
            Assert.DoesNotContain("shadow", Engine.Show());
        }
    }
}
