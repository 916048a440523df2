/*
 * Holds the identity of the current session. Initialize creates a fresh GUID and bumps a session
 * counter, and both are saved through PreferencesDataService. After that, other code reads them
 * with the getters, which return default values until Initialize has run.
 */
namespace Assets.Scripts.Common.Services
{
    using System;
    using Assets.Scripts.Common.Data;

    public static class GameSessionService
    {
        private const string SessionIdKey = "SessionIdKey";
        private const string SessionIndexKey = "SessionIndexKey";
        private static Guid currentSessionId;
        private static int currentSessionIndex;

        /// <summary>
        /// Each call starts a new session, so calling it twice regenerates the id and increments
        /// the index twice.
        /// </summary>
        public static void Initialize()
        {
            SetSessionId();
            SetSessionIndex();
        }

        public static Guid GetSessionId()
        {
            return currentSessionId;
        }

        public static int GetSessionIndex()
        {
            return currentSessionIndex;
        }

        private static void SetSessionId()
        {
            currentSessionId = Guid.NewGuid();
            PreferencesDataService.SetString(SessionIdKey, currentSessionId.ToString());
        }

        private static void SetSessionIndex()
        {
            // The stored count plus one becomes this session's index. A stored 4 makes this
            // session 5, and 5 is written back for the next launch.
            int sessionIndex = PreferencesDataService.GetInt(SessionIndexKey);
            currentSessionIndex = sessionIndex + 1;
            PreferencesDataService.SetInt(SessionIndexKey, currentSessionIndex);
        }
    }
}
