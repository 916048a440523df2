/*
 * Shows an ad between levels. OnNextLevel counts the advances, and OnLoadLevel shows an ad when
 * that count reaches a new multiple of Threshold.
 */
namespace Assets.Scripts.Level.Services
{
    using UnityEngine.Advertisements;

    public class LevelAdvertisingService
    {
        private const string AdvertZoneId = "betweenLevelsAd";
        private const int Threshold = 5;
        /// <summary>
        /// The count at which an ad was last shown, so loading again at the same count shows no
        /// second ad.
        /// </summary>
        private static int lastCount;
        private static int currentCount;

        public static void OnNextLevel()
        {
            currentCount++;
        }

        /// <summary>
        /// Trace: counts 1 to 4 skip, 5 shows the ad and records 5, a second load at 5 skips, and
        /// 10 shows again.
        /// </summary>
        public static void OnLoadLevel()
        {
            if (currentCount == 0) // First level.
            {
                return;
            }

            if (currentCount%Threshold != 0) // Is not 5th.
            {
                return;
            }

            if (currentCount == lastCount) // Is same as last count.
            {
                return;
            }
            lastCount = currentCount;

            // Show ad.
            ShowAd();
        }

        private static void ShowAd()
        {
            var options = new ShowOptions
                {
                    resultCallback = HandleShowResult
                };

            // The zone id names the ad placement, and HandleShowResult receives the outcome.
            Advertisement.Show(AdvertZoneId, options);
        }

        private static void HandleShowResult(ShowResult result)
        {
            switch (result)
            {
                case ShowResult.Finished:
                    break;
                case ShowResult.Skipped:
                    break;
                case ShowResult.Failed:
                    break;
            }
        }
    }
}
