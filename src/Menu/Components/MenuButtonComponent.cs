/*
 * Menu button built on AbstractButtonComponent. On touch start it attaches one
 * MenuShrinkComponent, and on release it plays a click sound and hands its configured Action to
 * MenuSceneActionService.
 */
using UnityEngine;
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Menu.Services;
using Assets.Scripts.Menu.Enumerations;

namespace Assets.Scripts.Menu.Components
{
    public class MenuButtonComponent : AbstractButtonComponent
    {
        public MenuSceneAction Action;

        protected override void HandleOnTouchStart()
        {
            // The check keeps repeated presses from stacking more than one shrink component.
            if (this.gameObject.GetComponent<MenuShrinkComponent>() == null)
            {
                this.gameObject.AddComponent<MenuShrinkComponent>();
            }
        }

        protected override void HandleOnTouchEnd()
        {
            // A button set to None shrinks on touch but makes no sound and sets no action.
            if (Action == MenuSceneAction.None)
            {
                return;
            }

            SoundService.SetSound(SoundType.Click);
            MenuSceneActionService.SetAction(Action);
        }
    }
}
