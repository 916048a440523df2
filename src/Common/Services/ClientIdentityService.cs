/*
 * Supplies a stored user Guid and the Android version name.
 */
using System;
using Assets.Scripts.Common.Data;

namespace Assets.Scripts.Common.Services
{
    public class ClientIdentityService
    {
        public ClientIdentityService()
        {
        }

        public static Guid GetUserCode()
        {
            var code = PlayerDataService.GetUserCode();

            if (string.IsNullOrEmpty(code))
            {
                // On first use, creates a random Guid and stores it, so later calls return the
                // same code until PlayerPrefs are cleared. A stored value that is not a Guid makes
                // the constructor below throw.
                code = Guid.NewGuid().ToString();
                PlayerDataService.SetUserCode(code);
            }

            var userCode = new Guid(code);

            return userCode;
        }

        public static string GetClientVersion()
        {
            var version = AndroidApiService.GetVersionName();

            return version;
        }


    }
}
