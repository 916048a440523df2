/*
 * Turns a press and release of the primary mouse button near this object into button events for
 * subclasses. Each frame, Update checks for a press and then for a release. A press within
 * touchDistance of the object sets isStarted and calls HandleOnTouchStart. A release while
 * isStarted, also within range, clears it and calls HandleOnTouchEnd; a release out of range
 * clears it with no event.
 */
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public abstract class AbstractButtonComponent : MonoBehaviour
    {
        private const float TouchTolerance = 1.2f;
        private const float TouchScale = 0.5f;
        private bool isStarted;
        private float touchDistance;
        private Vector2 touchEnd;
        private Vector2 touchStart;

        public void Awake()
        {
            // The reach is 60% of the renderer's world width (half width times 1.2), so a width of
            // 2 units gives 1.2. The object needs a Renderer.
            touchDistance = gameObject.GetComponent<Renderer>().bounds.size.x*TouchScale*TouchTolerance;
        }

        public void Update()
        {
            // Start is checked before end, so a press and a release seen in the same frame can
            // raise both events.
            OnTouchStart();
            OnTouchEnd();
        }

        private void OnTouchStart()
        {
            if (isStarted)
            {
                return;
            }

            if (!Input.GetMouseButtonDown(0))
            {
                isStarted = false;
                return;
            }
            touchStart = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            var position2D = (Vector2) transform.position;
            var magnitude = (touchStart - position2D).magnitude;
            // Distance is measured in the x/y plane only; the Vector2 casts drop z, so the hit
            // area is a circle around the transform.
            if (magnitude > touchDistance)
            {
                isStarted = false;
                return;
            }
            isStarted = true;
            HandleOnTouchStart();
        }

        private void OnTouchEnd()
        {
            if (!isStarted)
            {
                return;
            }

            if (!Input.GetMouseButtonUp(0))
            {
                return;
            }
            touchEnd = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            var position2D = (Vector2)transform.position;
            var magnitude = (touchEnd - position2D).magnitude;
            if (magnitude > touchDistance)
            {
                isStarted = false;
                return;
            }

            isStarted = false;
            HandleOnTouchEnd();
        }

        protected virtual void HandleOnTouchStart()
        {
            LoggerService.Log("AbstractButtonComponent -> HandleOnTouchStart");
        }

        protected virtual void HandleOnTouchEnd()
        {
            LoggerService.Log("AbstractButtonComponent -> HandleOnTouchEnd");
        }
    }
}
