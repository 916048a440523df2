/*
 * Moves the object in a straight line from MoveStart toward MoveEnd at Speed units per second
 * after waiting Delay seconds. When it arrives or overshoots, it snaps to MoveEnd and removes
 * itself. Start places the object at MoveStart and caches the scaled direction. Update counts down
 * the delay, then steps the position and checks whether it is done.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class PositionComponent : MonoBehaviour
    {
        private const float Tolerance = 0.001f;
        public float Delay;
        private Vector3 direction;
        private Vector3 directionModifier;
        public Vector3 MoveEnd;
        public Vector3 MoveStart;
        public float Speed;
        private bool isReady;
        private bool wasPositionSet;

        public void Start()
        {
            if (!wasPositionSet)
            {
                transform.position = MoveStart;
                wasPositionSet = true;
            }
            // If MoveStart equals MoveEnd, the direction is zero. The object never moves, and
            // CheckConditions ends it on the first ready frame because its distance to the end is
            // zero.
            direction = (MoveEnd - MoveStart).normalized;
            directionModifier = direction*Speed;
        }

        public void Update()
        {
            UpdateDelay();
            if (!isReady)
            {
                return;
            }
            UpdatePosition();
            CheckConditions();
        }

        private void UpdateDelay()
        {
            if (isReady)
            {
                return;
            }
            // Delay is used up in place, so its value after Start isn't the configured one.
            Delay -= Time.deltaTime;
            if (Delay <= 0f)
            {
                isReady = true;
            }
        }

        public void UpdatePosition()
        {
            // The step uses smoothDeltaTime, so the speed follows a smoothed frame time rather
            // than the raw one.
            transform.position += directionModifier*Time.smoothDeltaTime;
        }

        public void CheckConditions()
        {
            var positionToEnd = transform.position - MoveEnd;
            var positionToStart = MoveStart - transform.position;
            var startToEnd = MoveStart - MoveEnd;
            // The squared distance is compared against the squared tolerance, which means within
            // 0.001 units of MoveEnd.
            if (positionToEnd.sqrMagnitude < Tolerance*Tolerance)
            {
                transform.position = MoveEnd;
                Destroy(this);
            }

            // Being farther from the start than the end is means the object has passed MoveEnd.
            // For example, with start (0,0,0) and end (1,0,0), a position of 1.05 gives 1.1025 >
            // 1.
            if (positionToStart.sqrMagnitude > startToEnd.sqrMagnitude)
            {
                transform.position = MoveEnd;
                Destroy(this);
            }
        }
    }
}
