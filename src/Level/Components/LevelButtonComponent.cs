/*
 * A level-screen button that shrinks when touched. On release, it passes its configured action to
 * LevelSceneActionService for the level manager to pick up.
 */
namespace Assets.Scripts.Level.Components
{
    using Assets.Scripts.Common.Components;
    using Assets.Scripts.Level.Enumerations;
    using Assets.Scripts.Level.Services;

    public class LevelButtonComponent : AbstractButtonComponent
    {
        public LevelSceneAction Action = LevelSceneAction.Undefined;

        protected override void HandleOnTouchStart()
        {
            // The guard keeps repeated touches from stacking several shrink components on one
            // object.
            if (gameObject.GetComponent<LevelShrinkComponent>() == null)
            {
                gameObject.AddComponent<LevelShrinkComponent>();
            }
        }

        protected override void HandleOnTouchEnd()
        {
            // Buttons left at Undefined react visually but post no action.
            if (Action == LevelSceneAction.Undefined)
            {
                return;
            }

            LevelSceneActionService.SetAction(Action);
        }
    }
}
