/*
 * Drives the menu scene. Awake logs the screen view, reads all pack data and loads the initial
 * scene state and action. Start spawns the buttons and decorations and keeps them in allObjects.
 * Each frame it quits on Escape, passes state, action and objects to MenuSceneStateService to get
 * the next state, and only then fetches the next action. An action read at the end of one frame is
 * therefore applied in the next frame's state update.
 */
using Assets.Scripts.Common.Data;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Menu.Enumerations;
using Assets.Scripts.Menu.Services;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Menu.Components
{
    public class MenuManagerComponent : MonoBehaviour
    {
        /// <summary>
        /// Holds the buttons and decorations made in Start and is passed to the state service on
        /// every update.
        /// </summary>
        private List<GameObject> allObjects;
        private GoogleAnalyticsService googleAnalyticsService;
        private MenuSceneAction menuSceneAction;
        private MenuSceneState menuSceneState;

        public void Awake()
        {
            this.InitializeServices();
            this.InitializeData();

            // Created in Awake because Start adds to it, and Unity runs Awake before Start.
            allObjects = new List<GameObject>();

            menuSceneState = MenuSceneStateService.InitializeState();
            menuSceneAction = MenuSceneActionService.InitializeAction();
        }

        public void Start()
        {
            InitializeButtons();
            InitializeDecorations();
        }

        public void Update()
        {
            HandleOnBack();
            this.UpdateSceneState();
            this.UpdateSceneAction();
        }

        private void HandleOnBack()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit();
            }
        }

        private void InitializeServices()
        {
            googleAnalyticsService = new GoogleAnalyticsService();
            // Logs the screen view once, when the scene's manager wakes.
            googleAnalyticsService.LogScreen("Menu");
        }

        private void InitializeData()
        {
            PackDataReaderService.ReadAll();
        }

        private void InitializeButtons()
        {
            var buttons = Services.MenuButtonInitializerService.GenerateMenuButtonsDisabled();
            allObjects.AddRange(buttons);
        }

        private void InitializeDecorations()
        {
            var decorations = Services.MenuDecorationInitializerService.InitializeDecoration();
            allObjects.AddRange(decorations);
        }

        private void UpdateSceneState()
        {
            // The state is replaced each frame with whatever the service returns for the current
            // action.
            menuSceneState = MenuSceneStateService.UpdateState(menuSceneState, menuSceneAction, allObjects);
        }

        private void UpdateSceneAction()
        {
            menuSceneAction = MenuSceneActionService.UpdateAction();
        }
    }
}
