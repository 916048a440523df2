/*
 * Advances the pack screen's state machine by one step for each call. The caller passes the
 * current state, the pending action and the scene's objects, and keeps the returned state for its
 * next call. Animations are treated as finished once no object carries a PositionComponent, and
 * the action runs only after that point.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Data;
using Assets.Scripts.Pack.Enumerations;
using UnityEngine;

namespace Assets.Scripts.Pack.Services
{
    /// <summary>
    /// Pack screen flow: Undefined builds the screen, MovingIn waits for the intro animations,
    /// Idle waits for an action, MovingOut waits for the exit animations, then the action runs.
    /// </summary>
    public static class PackSceneStateService
    {
        /// <summary>
        /// Undefined is the start state, so the first UpdateState call builds the screen.
        /// </summary>
        public static PackSceneState InitializeState()
        {
            return PackSceneState.Undefined;
        }

        public static PackSceneState UpdateState(PackSceneState state, PackSceneAction action, IEnumerable<GameObject> objects)
        {
            switch (state)
            {
                case PackSceneState.Undefined:
                    PackButtonInitializerService.InitializeMenuButtons();
                    PackDecorationInitializerService.InitializeDecoration();
                    PackElementInitializerService.InitializeElements(PackService.GetCurrent());

                    state = PackSceneState.MovingIn;
                    break;
                case PackSceneState.MovingIn:
                    // The screen counts as settled only when no object has a PositionComponent, so
                    // one left attached keeps the state in MovingIn.
                    var hasObjectWithPositionComponent = objects.Select(o => o.GetComponent<PositionComponent>()).Any(comp => comp != null);

                    if (!hasObjectWithPositionComponent)
                    {
                        state = PackSceneState.Idle;
                    }

                    break;
                case PackSceneState.Idle:
                    // With no action chosen, the state stays Idle and nothing moves.
                    if (action == PackSceneAction.Undefined)
                    {
                        break;
                    }

                    PackButtonInitializerService.MoveOutMenuButtons();
                    PackDecorationInitializerService.MoveOutDecoration();
                    PackElementInitializerService.MoveOutElements();

                    state = PackSceneState.MovingOut;
                    break;
                case PackSceneState.MovingOut:
                    var isMovingOutNotCompleted = objects.Select(o => o.GetComponent<PositionComponent>()).Any(comp => comp != null);

                    if (isMovingOutNotCompleted)
                    {
                        break;
                    }

                    state = PackSceneState.MovingOutCompleted;
                    break;
                // The state is returned unchanged, so every later call runs ExecuteAction and
                // ResetAction again.
                case PackSceneState.MovingOutCompleted:
                    PackSceneActionService.ExecuteAction();
                    PackSceneActionService.ResetAction();
                    break;
                default:
                    break;
            }

            return state;
        }
    }
}
