/*
 * Plays a single pulse on the object and then removes this component. The scale first shrinks
 * until its magnitude drops below 90% of the starting scale. It then grows back until it reaches
 * at least the starting magnitude, is reset to the exact starting scale, and the component is
 * destroyed.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class AbstractShrinkComponent : MonoBehaviour
    {
        private const float StepModifier = 1f;
        private const float Scale = 0.9f;
        private Vector3 initialScale;
        private bool isMaxSizeReached;
        private bool isMinSizeReached;
        private Vector3 targetScale;

        public void Awake()
        {
            initialScale = gameObject.transform.localScale;
            targetScale = initialScale*Scale;
        }

        public void Update()
        {
            if (!isMinSizeReached)
            {
                // The same amount comes off every axis, at 1 unit per second, so a non-uniform
                // scale doesn't keep its proportions while pulsing.
                gameObject.transform.localScale -= Vector3.one*Time.deltaTime*StepModifier;
                if (gameObject.transform.localScale.magnitude < targetScale.magnitude)
                {
                    isMinSizeReached = true;
                }
                return;
            }

            if (!isMaxSizeReached)
            {
                gameObject.transform.localScale += Vector3.one*Time.deltaTime*StepModifier;
                if (gameObject.transform.localScale.magnitude < initialScale.magnitude)
                {
                    return;
                }

                isMaxSizeReached = true;
                return;
            }

            // The grow step overshoots the start, so this snaps back to the exact starting scale.
            gameObject.transform.localScale = initialScale;
            Destroy(this);
        }
    }
}
