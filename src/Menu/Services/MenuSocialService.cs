/*
 * Opens social pages by address through Application.OpenURL. Facebook and Twitter try an app link
 * first and fall back to a web address. Google+ uses a web address only.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Menu.Services
{
    public class MenuSocialService
    {
        private const string FacebookUrlApp = "fb://page/000000000000000";
        private const string FacebookUrlFull = "https://www.facebook.com/melvinix";

        private const string TwitterUrlApp = "twitter:///user?screen_name=melvinix";
        private const string TwitterUrlFull = "https://twitter.com/melvinix";

        private const string GooglePlusUrlApp = "https://plus.google.com/+melvinix";

        /// <summary>
        /// The web address is used only when opening the app link raises an exception. If the call
        /// returns normally, no fallback happens.
        /// </summary>
        public static void OpenFacebookPage()
        {
            try
            {
                Application.OpenURL(FacebookUrlApp);
            }
            catch (Exception)
            {
                Application.OpenURL(FacebookUrlFull);
            }   
        }

        public static void OpenTwitterPage()
        {
            try
            {
                Application.OpenURL(TwitterUrlApp);
            }
            catch (Exception)
            {
                Application.OpenURL(TwitterUrlFull);
            }
        }

        public static void OpenGooglePlusPage()
        {
            Application.OpenURL(GooglePlusUrlApp);
        }
    }
}
