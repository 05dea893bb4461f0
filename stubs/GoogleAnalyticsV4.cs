// Stand-in for the analytics service's Unity component: prints what it is asked to record.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void StartSession()
    {
        Debug.Log("analytics: session start");
    }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Debug.Log("analytics: event " + eventCategory + " " + eventAction + " " + eventLabel + " " + value);
    }

    public void StopSession()
    {
        Debug.Log("analytics: session stop");
    }
}
