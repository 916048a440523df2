/*
 * Logs Awake, Start, OnEnable and OnDisable through LoggerService, tagged with Name, whenever the
 * Enabled field is set. Update does nothing.
 */
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class LifeCycleComponent : MonoBehaviour
    {
        /// <summary>
        /// This is the component's own flag, separate from MonoBehaviour.enabled. Clearing it
        /// silences the logs, but the Unity callbacks still run.
        /// </summary>
        public bool Enabled = true;
        public string Name;

        public void Awake()
        {
            if (Enabled)
            {
                LoggerService.Log($"{Name} awaken");
            }
        }

        public void Start()
        {
            if (Enabled)
            {
                LoggerService.Log($"{Name} started");
            }
        }

        public void Update()
        {
            if (Enabled)
            {
            }
        }

        public void OnEnable()
        {
            if (Enabled)
            {
                LoggerService.Log($"{Name} enabled");
            }
        }

        public void OnDisable()
        {
            if (Enabled)
            {
                LoggerService.Log($"{Name} disabled");
            }
        }
    }
}
