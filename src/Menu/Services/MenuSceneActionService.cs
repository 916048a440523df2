/*
 * Holds the main menu's single pending action in static state and carries it out when asked. The
 * first SetAction after a reset locks the choice, and later calls are ignored until ResetAction
 * clears both the lock and the action. UpdateAction only reports the stored action. ExecuteAction
 * runs it as a scene load or a social page plus a reload.
 */
using Assets.Scripts.Menu.Enumerations;
using UnityEngine;

namespace Assets.Scripts.Menu.Services
{
    public static class MenuSceneActionService
    {
        private static MenuSceneAction currentAction;
        private static bool isLocked;

        /// <summary>
        /// Clears only the action. A lock set by an earlier SetAction stays in place until
        /// ResetAction.
        /// </summary>
        public static MenuSceneAction InitializeAction()
        {
            currentAction = MenuSceneAction.Undefined;
            return currentAction;
        }

        public static void SetAction(MenuSceneAction action)
        {
            if (isLocked)
            {
                return;
            }

            isLocked = true;
            currentAction = action;
        }

        public static MenuSceneAction UpdateAction()
        {
            return currentAction;
        }

        public static void ExecuteAction()
        {
            switch (currentAction)
            {
                // Undefined, and any value without its own case, does nothing.
                case MenuSceneAction.Undefined:
                    break;
                case MenuSceneAction.Play:
                    Application.LoadLevel("PackScene");
                    break;
                case MenuSceneAction.Facebook:
                    // After the page is opened, the menu scene is loaded again.
                    MenuSocialService.OpenFacebookPage();

                    Application.LoadLevel("MenuScene");
                    break;
                case MenuSceneAction.Twitter:
                    MenuSocialService.OpenTwitterPage();

                    Application.LoadLevel("MenuScene");
                    break;
                case MenuSceneAction.GooglePlus:
                    MenuSocialService.OpenGooglePlusPage();

                    Application.LoadLevel("MenuScene");
                    break;
                default:
                    break;
            }
        }

        public static void ResetAction()
        {
            isLocked = false;
            currentAction = MenuSceneAction.Undefined;
        }
    }
}
