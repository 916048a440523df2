/*
 * Initializes the Unity Ads SDK once per process, on the first instance that starts on a platform
 * where ads are supported.
 */
namespace Assets.Scripts.Level.Components
{
    using UnityEngine;
    using UnityEngine.Advertisements;

    public class LevelAdvertComponent : MonoBehaviour
    {
        private const string AdvertGameId = "YOUR_ADS_GAME_ID";
        /// <summary>
        /// Static, so later scene loads skip both the debug level setup and the Initialize call.
        /// </summary>
        private static bool isInitialized;

        public void Awake()
        {
            if (isInitialized)
            {
                return;
            }

            Advertisement.debugLevel = Advertisement.DebugLevel.Warning;
        }

        public void Start()
        {
            if (!Advertisement.isSupported)
            {
                return;
            }

            if (isInitialized)
            {
                return;
            }

            // The second argument, false, initializes ads outside test mode.
            Advertisement.Initialize(AdvertGameId, false);
            isInitialized = true;
        }
    }
}
