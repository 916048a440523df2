/*
 * Forwards Unity log messages to ExternalLoggerService.Instance.Log while this component is
 * enabled. It subscribes in OnEnable and unsubscribes in OnDisable.
 */
using Assets.Scripts.Services;
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class ExternalLoggerComponent : MonoBehaviour
    {
        public string Scene = "Undefined";

        public void Awake()
        {
            Debug.Log("ExternalLoggerComponent -> Awake");
        }

        public void OnEnable()
        {
            Debug.Log("ExternalLoggerComponent -> OnEnable");
            // The threaded event can call the handler from threads other than the main one.
            Application.logMessageReceivedThreaded += ExternalLoggerService.Instance.Log;
        }

        public void OnDisable()
        {
            Debug.Log("ExternalLoggerComponent -> OnDisable");
            Application.logMessageReceivedThreaded -= ExternalLoggerService.Instance.Log;
        }
    }
}
