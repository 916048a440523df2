/*
 * Drives the pack screen every frame. Awake resets the stored action and state and logs the screen
 * to analytics. Update passes the Button and Level tagged objects and the last read action to
 * PackSceneStateService, then reads the action again, then checks Escape. Because the state update
 * comes first, an action set by a touch or by Escape reaches the state machine one frame later.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Pack.Enumerations;
using Assets.Scripts.Pack.Services;
using UnityEngine;

namespace Assets.Scripts.Pack.Components
{
    public class PackManagerComponent : MonoBehaviour
    {
        private GoogleAnalyticsService googleAnalyticsService;

        private PackSceneAction packSceneAction;
        private PackSceneState packSceneState;

        public void Awake()
        {
            InitialiseScene();
            InitializeServices();
        }

        public void Update()
        {
            UpdateSceneState();
            UpdateSceneAction();
            UpdateSceneBack();
        }

        private void InitialiseScene()
        {
            packSceneAction = PackSceneActionService.InitializeAction();
            packSceneState = PackSceneStateService.InitializeState();
        }

        private void InitializeServices()
        {
            googleAnalyticsService = new GoogleAnalyticsService();
            googleAnalyticsService.LogScreen("Pack");
        }

        private void UpdateSceneState()
        {
            var gameObjects = GetAllGameObjects();
            packSceneState = PackSceneStateService.UpdateState(packSceneState, packSceneAction, gameObjects);
        }

        private void UpdateSceneAction()
        {
            packSceneAction = PackSceneActionService.UpdateAction();
        }

        private void UpdateSceneBack()
        {
            // Escape maps to Back, which SetAction drops if another action is already locked in.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                PackSceneActionService.SetAction(PackSceneAction.Back);
            }
        }

        /// <summary>
        /// Lazy: the Level search runs only when the consumer enumerates past the last button.
        /// </summary>
        private IEnumerable<GameObject> GetAllGameObjects()
        {
            var buttonObjects = GameObject.FindGameObjectsWithTag("Button");

            foreach (var button in buttonObjects)
            {
                yield return button;
            }

            var levelObjects = GameObject.FindGameObjectsWithTag("Level");

            foreach (var level in levelObjects)
            {
                yield return level;
            }
        }
    }
}
