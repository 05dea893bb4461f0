/*
 * On component start, opens an analytics session, logs one start-game event, then closes the
 * session.
 */
using UnityEngine;

public class Analitycs : MonoBehaviour {

    public GoogleAnalyticsV4 googleAnalyticsV4;

    // Use this for initialization
    void Start () {
        // The public field must be assigned, otherwise this call throws a NullReferenceException.
        googleAnalyticsV4.StartSession();
        googleAnalyticsV4.LogEvent("StartGame", "Start", "SG", 1);
        googleAnalyticsV4.StopSession();
    }
}
