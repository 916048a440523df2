/*
 * Holds one pending scene action behind a lock. After a reset, the first SetAction wins and later
 * calls are ignored until ResetAction. ExecuteAction carries out the pending action: Next records
 * completion and moves on to the next level, Reload reloads the scene, Undo reverts the last move,
 * and Back loads PackScene.
 */
using Assets.Scripts.Common.Data;
using Assets.Scripts.Level.Enumerations;
using UnityEngine;

namespace Assets.Scripts.Level.Services
{
    public class LevelSceneActionService
    {
        private static LevelSceneAction currentAction = LevelSceneAction.Undefined;
        private static bool isLocked = false;

        /// <summary>
        /// Clears only the action and leaves isLocked as it was.
        /// </summary>
        public static LevelSceneAction InitializeAction()
        {
            currentAction = LevelSceneAction.Undefined;
            return currentAction;
        }

        public static void SetAction(LevelSceneAction action)
        {
            if (isLocked)
            {
                return;
            }

            isLocked = true;
            currentAction = action;
        }

        public static LevelSceneAction UpdateAction()
        {
            return currentAction;
        }

        public static void ExecuteAction()
        {
            switch (currentAction)
            {
                case LevelSceneAction.Undefined:
                    // do nothing
                    break;

                case LevelSceneAction.Next:
                    
                    var level = LevelService.GetCurrent();
                    LevelService.SetCompleted(level);

                    var movesLeft = LevelMovesStateService.GetMovesLeft();
                    // A level counts as perfect when it is solved within the limit, including with
                    // exactly zero moves left.
                    if (movesLeft >= 0)
                    {
                        LevelService.SetPerfect(level);
                    }

                    // GetNext runs before LevelScene reloads, so the reloaded scene picks up the
                    // next level as current.
                    LevelService.GetNext();

                    LevelAdvertisingService.OnNextLevel();

                    Application.LoadLevel("LevelScene");
                    break;

                case LevelSceneAction.Reload:
                    Application.LoadLevel("LevelScene");
                    break;

                case LevelSceneAction.Undo:
                    LevelMovesStateService.Undo();
                    break;

                case LevelSceneAction.Back:
                    Application.LoadLevel("PackScene");
                    break;
            }
        }

        /// <summary>
        /// Must follow every executed action, or SetAction stays blocked.
        /// </summary>
        public static void ResetAction()
        {
            isLocked = false;
            currentAction = LevelSceneAction.Undefined;
        }
    }
}
