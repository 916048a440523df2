/*
 * Turns touches on a pack screen object into scene actions. Touch start adds a PackShrinkComponent
 * only if none is present, so repeated touches do not stack them. Touch end forwards any action
 * other than Undefined to PackSceneActionService, which ignores it while another action is locked
 * in.
 */
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Data;
using Assets.Scripts.Pack.Enumerations;
using Assets.Scripts.Pack.Services;
using UnityEngine;

namespace Assets.Scripts.Pack.Components
{
    public class PackButtonComponent : AbstractButtonComponent
    {
        public PackSceneAction Action;

        protected override void HandleOnTouchStart()
        {
            if (gameObject.GetComponent<PackShrinkComponent>() == null)
            {
                gameObject.AddComponent<PackShrinkComponent>();
            }
        }

        protected override void HandleOnTouchEnd()
        {
            // Select needs a PackElementComponent on this same object. Its level becomes current
            // before the action is set.
            if (Action == PackSceneAction.Select)
            {
                var component = gameObject.GetComponent<PackElementComponent>();
                LevelService.SetCurrent(component.LevelId);
            }

            if (Action != PackSceneAction.Undefined)
            {
                PackSceneActionService.SetAction(Action);
            }
        }
    }
}
