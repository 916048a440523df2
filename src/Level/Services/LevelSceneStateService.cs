/*
 * Runs a state machine for the level scene; each call takes the current state, the pending action
 * and the scene objects, and returns the next state. Undefined builds the level, then the moving
 * states wait until none of the given objects carries a PositionComponent. Idle turns an action or
 * a started block move into a new state, and Moving rechecks the solution once the move ends.
 * Reload, Back and Solved move objects out, after which MovingOutCompleted runs the pending
 * action. Each call advances at most one step, so MovingInCompleted lasts exactly one call.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Data;
using Assets.Scripts.Level.Enumerations;
using UnityEngine;

namespace Assets.Scripts.Level.Services
{
    public class LevelSceneStateService
    {
        private static LevelSceneState previousState = LevelSceneState.Undefined;

        public static LevelSceneState InitializeState()
        {
            previousState = LevelSceneState.Undefined;
            return previousState;
        }

        /// <summary>
        /// The caller must pass back the returned state on each call; action is read only in Idle.
        /// </summary>
        public static LevelSceneState UpdateState(LevelSceneState state, LevelSceneAction action, IEnumerable<GameObject> gameObjects)
        {
            switch (state)
            {
                case LevelSceneState.Undefined:

                    var level = LevelService.GetCurrent();
                    // The move stack is reset before the blocks are placed, so the new level
                    // starts with zero moves.
                    LevelMovesStateService.Initialize();
                    LevelBlockInitializerService.InitializeBlocks(level.Map);
                    LevelSolutionInitializerService.Initialize(level.Solution);
                    LevelButtonInitializerService.Initialize();
                    LevelMovesInitializerService.Initialize();

                    LevelAdvertisingService.OnLoadLevel();

                    state = LevelSceneState.MovingIn;
                    break;

                case LevelSceneState.MovingIn:

                    var isMovingInNotCompleted = gameObjects.Select(o => o.GetComponent<PositionComponent>()).Any(o => o != null);

                    if (isMovingInNotCompleted)
                    {
                        break;
                    }

                    state = LevelSceneState.MovingInCompleted;
                    break;

                case LevelSceneState.MovingInCompleted:

                    state = LevelSceneState.Idle;
                    break;

                case LevelSceneState.Idle:

                    // Actions take priority over block movement. Next is not handled here; the
                    // Solved state sets it.
                    if (action == LevelSceneAction.Reload)
                    {
                        state = LevelSceneState.Reload;
                        break;
                    }

                    if (action == LevelSceneAction.Undo)
                    {
                        state = LevelSceneState.Undo;
                        break;
                    }

                    if (action == LevelSceneAction.Back)
                    {
                        state = LevelSceneState.Back;
                        break;
                    }

                    // A PositionComponent on any object while Idle means the player started a
                    // move.
                    var isMovingStarted = gameObjects.Select(o => o.GetComponent<PositionComponent>()).Any(o => o != null);

                    if (isMovingStarted)
                    {
                        state = LevelSceneState.Moving;
                    }

                    break;

                case LevelSceneState.Moving:

                    var isMovingNotCompleted = gameObjects.Select(o => o.GetComponent<PositionComponent>()).Any(o => o != null);
                    
                    if (isMovingNotCompleted)
                    {
                        break;
                    }

                    var movableBlocks = GameObject.FindGameObjectsWithTag("MovableElement").ToList();
                    var solutionBlocks = GameObject.FindGameObjectsWithTag("SolutionElement").ToList();

                    // The moves display is rebuilt after every finished move, including an undo,
                    // before the solution check.
                    LevelMovesInitializerService.Update();
                    state = LevelBlockSolutionService.IsSolved(movableBlocks, solutionBlocks) ? LevelSceneState.Solved : LevelSceneState.Idle;
                    break;

                // Unlike Back and Solved, Reload leaves the moves display in place.
                case LevelSceneState.Reload:

                    LevelMovesStateService.Reload();
                    LevelBlockInitializerService.MoveOutBlocks();
                    LevelSolutionInitializerService.MoveOut();
                    LevelButtonInitializerService.MoveOut();

                    state = LevelSceneState.MovingOut;
                    break;

                case LevelSceneState.Undo:
                    // Undo runs at once and releases the lock, then Moving waits for the undo
                    // animation and rechecks the solution.
                    LevelSceneActionService.ExecuteAction();
                    LevelSceneActionService.ResetAction();

                    state = LevelSceneState.Moving;
                    break;

                case LevelSceneState.Back:
                    LevelBlockInitializerService.MoveOutBlocks();
                    LevelSolutionInitializerService.MoveOut();
                    LevelButtonInitializerService.MoveOut();
                    LevelMovesInitializerService.MoveOut();

                    state = LevelSceneState.MovingOut;
                    break;

                case LevelSceneState.Solved:
                    LevelMovesStateService.Solved();
                    // SetAction has no effect while an earlier action still holds the lock.
                    LevelSceneActionService.SetAction(LevelSceneAction.Next);

                    LevelBlockInitializerService.MoveOutBlocks();
                    LevelSolutionInitializerService.MoveOut();
                    LevelButtonInitializerService.MoveOut();
                    LevelMovesInitializerService.MoveOut();

                    state = LevelSceneState.MovingOut;
                    break;

                case LevelSceneState.MovingOut:

                    var isMovingOutNotCompleted = gameObjects.Select(o => o.GetComponent<PositionComponent>()).Any(o => o != null);

                    if (isMovingOutNotCompleted)
                    {
                        break;
                    }

                    state = LevelSceneState.MovingOutCompleted;
                    break;

                case LevelSceneState.MovingOutCompleted:
                    // The state stays MovingOutCompleted. For Next, Reload and Back, ExecuteAction
                    // loads a scene, and ResetAction unlocks for the scene that follows.
                    LevelSceneActionService.ExecuteAction();
                    LevelSceneActionService.ResetAction();

                    break;
            }

            previousState = state;

            return state;
        }
    }
}
