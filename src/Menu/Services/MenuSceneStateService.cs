/*
 * Advances the main menu by one step per call, given the current state, the pending action and the
 * scene objects to watch. Undefined becomes Idle once none of the objects carries a
 * PositionComponent. Idle becomes MovingOut when an action is pending, and that step starts the
 * move-out of buttons and decoration. MovingOut becomes MovingOutCompleted once no
 * PositionComponent remains. MovingOutCompleted then executes and resets the action. Every call
 * stores the returned state in previousState.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Menu.Enumerations;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Menu.Services
{
    public static class MenuSceneStateService
    {
        private static MenuSceneState previousState;

        public static MenuSceneState InitializeState()
        {
            previousState = MenuSceneState.Undefined;
            return previousState;
        }

        public static MenuSceneState UpdateState(MenuSceneState state, MenuSceneAction action, List<GameObject> objects)
        {
            switch (state)
            {
                case MenuSceneState.Undefined:
                    // An empty list has no such component, so Idle is reached on the first call.
                    var hasObjectWithPositionComponent = objects.Select(o => o.GetComponent<PositionComponent>()).Any(comp => comp != null);

                    if (!hasObjectWithPositionComponent)
                    {
                        state = MenuSceneState.Idle;
                    }

                    break;
                case MenuSceneState.Idle:
                    // Without a pending action the state stays Idle and nothing moves.
                    if (action == MenuSceneAction.Undefined)
                    {
                        break;
                    }

                    MenuButtonInitializerService.MoveOutButtons();
                    MenuDecorationInitializerService.MoveOutDecoration();

                    state = MenuSceneState.MovingOut;
                    break;
                case MenuSceneState.MovingOut:
                    var isMovingOutNotCompleted = objects.Select(o => o.GetComponent<PositionComponent>()).Any(comp => comp != null);

                    if (isMovingOutNotCompleted)
                    {
                        break;
                    }

                    state = MenuSceneState.MovingOutCompleted;
                    break;
                // The state itself is left unchanged here. ResetAction sets the action back to
                // Undefined after ExecuteAction has used it.
                case MenuSceneState.MovingOutCompleted:
                    MenuSceneActionService.ExecuteAction();
                    MenuSceneActionService.ResetAction();
                    break;
                default:
                    break;
            }

            previousState = state;

            return state;
        }

    }
}
