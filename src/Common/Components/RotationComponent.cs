/*
 * Spins the object about its local z axis by Speed times deltaTime each frame. Forward turns it by
 * a positive angle and Backward by a negative one. Any other Direction value leaves it still.
 */
using Assets.Scripts.Common.Enumerations;
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class RotationComponent : MonoBehaviour
    {
        public ObjectRotationDirection Direction;
        private readonly Vector3 vectorZ = new Vector3(0f, 0f, 1f);
        public float Speed = 5f;

        public void Update()
        {
            switch (Direction)
            {
                case ObjectRotationDirection.Forward:
                    transform.Rotate(vectorZ*Time.deltaTime*Speed*1f);
                    break;
                case ObjectRotationDirection.Backward:
                    transform.Rotate(vectorZ*Time.deltaTime*Speed*-1f);
                    break;
            }
        }
    }
}
