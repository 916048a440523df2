/*
 * Drives a level scene each frame. It reads back presses, advances the scene state from the last
 * fetched action and the tagged objects on screen, fetches the next action, and lets touches move
 * blocks only while idle. The state and action services hold the rules. This component keeps the
 * current state and action between frames and reports navigation events to Google Analytics.
 */
namespace Assets.Scripts.Level.Components
{
    using System.Collections.Generic;
    using Assets.Scripts.Common.Data;
    using Assets.Scripts.Common.Models;
    using Assets.Scripts.Common.Services;
    using Assets.Scripts.Level.Enumerations;
    using Assets.Scripts.Level.Services;
    using UnityEngine;

    public class LevelManagerComponent : MonoBehaviour
    {
        /// <summary>
        /// Created in InitiateServices and used for the screen, load and quit events. State
        /// transition events go through GoogleAnalyticsService.Instance() instead.
        /// </summary>
        private GoogleAnalyticsService googleAnalyticsService;
        private LevelModel level;
        private LevelSceneAction levelAction = LevelSceneAction.Undefined;
        private LevelSceneState levelState = LevelSceneState.Initializing;

        public void Awake()
        {
            InitialiseScene();
            InitiateServices();
        }

        /// <summary>
        /// Order matters. UpdateState consumes the action fetched by the previous frame's
        /// UpdateAction, so a press seen this frame changes the state on the next one. Movement
        /// then checks the state just computed.
        /// </summary>
        public void Update()
        {
            HandleOnBack();
            UpdateState();
            UpdateAction();
            UpdateMovement();
        }

        private void InitialiseScene()
        {
            // Starting values come from the services' own initialize calls, replacing the field
            // initializers.
            levelAction = LevelSceneActionService.InitializeAction();
            levelState = LevelSceneStateService.InitializeState();
        }

        private void InitiateServices()
        {
            level = LevelService.GetCurrent();
            // The screen name is the level's name with a "Level " prefix, such as "Level 12", and
            // is reused as the event label.
            string googleAnalyticsScreen = string.Format("Level {0}", level.Name);
            googleAnalyticsService = new GoogleAnalyticsService();
            googleAnalyticsService.LogScreen(googleAnalyticsScreen);
            googleAnalyticsService.LogEvent("Navigation", "Level Load", googleAnalyticsScreen);
        }

        private void HandleOnBack()
        {
            if (!Input.GetKeyDown(KeyCode.Escape))
            {
                return;
            }
            // Do back.
            string googleAnalyticsScreen = string.Format("Level {0}", level.Name);
            googleAnalyticsService.LogEvent("Navigation", "Level Quit", googleAnalyticsScreen);
            // SetAction only stores the action. This component sees it through UpdateAction, which
            // runs after UpdateState, so the state reacts a frame later.
            LevelSceneActionService.SetAction(LevelSceneAction.Back);
        }

        private void UpdateState()
        {
            IEnumerable<GameObject> all = GetAllGameObjects();
            // The object sequence is lazy, so the tag lookups run inside UpdateState, once each
            // time it enumerates the sequence.
            LevelSceneState newState = LevelSceneStateService.UpdateState(levelState, levelAction, all);

            // Analytics fire only on a transition, so a state that stays Reload, Undo or Solved
            // over many frames is logged once.
            if (newState != levelState)
            {
                string googleAnalyticsScreen = string.Format("Level {0}", level.Name);

                if (newState == LevelSceneState.Reload)
                {
                    GoogleAnalyticsService.Instance()
                        .LogEvent("Navigation", "Level Reload", googleAnalyticsScreen);
                }

                if (newState == LevelSceneState.Undo)
                {
                    GoogleAnalyticsService.Instance()
                        .LogEvent("Navigation", "Level Undo", googleAnalyticsScreen);
                }

                if (newState == LevelSceneState.Solved)
                {
                    GoogleAnalyticsService.Instance()
                        .LogEvent("Navigation", "Level Completed", googleAnalyticsScreen);
                }
            }

            levelState = newState;
        }

        private void UpdateAction()
        {
            levelAction = LevelSceneActionService.UpdateAction();
        }

        private void UpdateMovement()
        {
            // Touch input is polled only while Idle, so no move starts during Initializing,
            // Reload, Undo or Solved.
            if (levelState != LevelSceneState.Idle)
            {
                return;
            }

            LevelTouchService.OnTouchStart();
            LevelTouchService.OnTouchEnd();
        }

        /// <summary>
        /// Yields buttons, walls, movables, solutions and solution grids, in that order. The tags
        /// are literal strings that match BlockTags, except SolutionGrid, which has no BlockTags
        /// entry.
        /// </summary>
        private IEnumerable<GameObject> GetAllGameObjects()
        {
            var buttons = GameObject.FindGameObjectsWithTag("Button");
            foreach (GameObject element in buttons)
            {
                yield return element;
            }

            var walls = GameObject.FindGameObjectsWithTag("WallElement");
            foreach (GameObject element in walls)
            {
                yield return element;
            }

            var movables = GameObject.FindGameObjectsWithTag("MovableElement");
            foreach (GameObject element in movables)
            {
                yield return element;
            }

            var solutions = GameObject.FindGameObjectsWithTag("SolutionElement");
            foreach (GameObject element in solutions)
            {
                yield return element;
            }

            var solutionGrids = GameObject.FindGameObjectsWithTag("SolutionGrid");
            foreach (GameObject element in solutionGrids)
            {
                yield return element;
            }
        }
    }
}
