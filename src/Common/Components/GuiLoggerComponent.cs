/*
 * Shows recent Unity log messages in an on-screen text area. OnLogMessageReceived records each
 * message under its arrival time. OnGUI draws the messages in time order and drops those older
 * than LogDuration milliseconds, which is ten seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class GuiLoggerComponent : MonoBehaviour
    {
        private const int LogDuration = 10000;
        /// <summary>
        /// Keyed by arrival time; a message arriving at the same DateTime.Now value as another is
        /// keyed one tick later.
        /// </summary>
        private readonly Dictionary<DateTime, string> logHistory = new Dictionary<DateTime, string>();
        public bool Enabled;

        public void OnEnable()
        {
            // Enabled is only read when the component is enabled or disabled here. Turning it on
            // later doesn't subscribe until the next OnEnable.
            if (!Enabled)
            {
                return;
            }
            Application.logMessageReceived += OnLogMessageReceived;
        }

        public void OnDisable()
        {
            if (!Enabled)
            {
                return;
            }
            Application.logMessageReceived -= OnLogMessageReceived;
        }

        public void OnLogMessageReceived(string message, string stack, LogType type)
        {
            if (!Enabled)
            {
                return;
            }
            var time = DateTime.Now;
            while (logHistory.ContainsKey(time))
            {
                time = time.AddTicks(1);
            }
            logHistory.Add(time, message);
        }

        public void OnGUI()
        {
            var now = DateTime.Now;
            // ToList copies the keys, so removing entries from logHistory inside the loop doesn't
            // disturb the iteration.
            var times = logHistory.Keys.OrderBy(o => o).ToList();
            var text = new StringBuilder();
            for (var i = 0; i < times.Count; ++i)
            {
                var time = times[i];
                var message = logHistory[time];
                var totalMilliseconds = (now - time).TotalMilliseconds;
                // An expired entry is removed but still appended on this pass, so it is drawn one
                // final time.
                if (totalMilliseconds > LogDuration)
                {
                    logHistory.Remove(time);
                }
                text.AppendLine(message);
            }
            if (text.Length > 0)
            {
                var rect = new Rect(5, 5, Screen.width - 5, 400);
                // This changes the shared GUI skin, so every text area drawn with it gets font
                // size 25.
                GUI.skin.textArea.fontSize = 25;
                GUI.TextArea(rect, text.ToString());
            }
        }
    }
}
