// Stand-in for the Google Analytics plugin's component: no tracker is reached; it prints each
// screen and event it is sent, with the app version it was configured with.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public string androidTrackingCode;
    public string IOSTrackingCode;
    public string otherTrackingCode;
    public string productName;
    public string bundleIdentifier;
    public string bundleVersion;

    public void LogScreen(string title)
    {
        Engine.Print("analytics: screen " + title + " (version " + bundleVersion + ")");
    }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Engine.Print("analytics: event " + eventCategory + " / " + eventAction + " / " + eventLabel + " (version " + bundleVersion + ")");
    }
}
