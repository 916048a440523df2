/*
 * Holds the pack screen's single pending action in static state, in the same way as the menu's
 * action service. The first SetAction after ResetAction is kept, and later calls are ignored until
 * the next reset. ExecuteAction turns the action into a scene load.
 */
using Assets.Scripts.Common.Data;
using Assets.Scripts.Pack.Enumerations;
using UnityEngine;

namespace Assets.Scripts.Pack.Services
{
    public class PackSceneActionService
    {
        private static PackSceneAction currentAction;
        private static bool isLocked;

        /// <summary>
        /// Clears only the action; any lock stays until ResetAction.
        /// </summary>
        public static PackSceneAction InitializeAction()
        {
            currentAction = PackSceneAction.Undefined;
            return currentAction;
        }

        public static void SetAction(PackSceneAction action)
        {
            if (isLocked)
            {
                return;
            }

            isLocked = true;
            currentAction = action;
        }

        public static PackSceneAction UpdateAction()
        {
            return currentAction;
        }

        /// <summary>
        /// Previous and Next call PackService.GetPrevious or GetNext, then reload PackScene. Select
        /// loads LevelScene after PackButtonComponent has stored the current level. Back, also set
        /// by Escape, returns to MenuScene.
        /// </summary>
        public static void ExecuteAction()
        {
            switch (currentAction)
            {
                case PackSceneAction.Undefined:
                    break;
                case PackSceneAction.Previous:
                    PackService.GetPrevious();
                    Application.LoadLevel("PackScene");
                    break;
                case PackSceneAction.Next:
                    PackService.GetNext();
                    Application.LoadLevel("PackScene");
                    break;
                case PackSceneAction.Select:
                    Application.LoadLevel("LevelScene");
                    break;
                case PackSceneAction.Back:
                    Application.LoadLevel("MenuScene");
                    break;
                default:
                    break;
            }
        }

        public static void ResetAction()
        {
            isLocked = false;
            currentAction = PackSceneAction.Undefined;
        }
    }
}
