/*
 * Copies Target's world position onto this object every frame. Once Target is null or its object
 * has been destroyed, it destroys this whole game object.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class FollowComponent : MonoBehaviour
    {
        public GameObject Target;

        public void Update()
        {
            UpdatePosition();
        }

        private void UpdatePosition()
        {
            if (Target == null)
            {
                Destroy(gameObject);
                return;
            }

            transform.position = Target.transform.position;
        }
    }
}
