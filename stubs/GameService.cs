// Stand-in for the game service's leaderboards and achievements: prints the scores reported and the
// lists it is asked to show.
using UnityEngine;

public static class GameService
{
    public static void ReportScore(string list, int score)
    {
        Debug.Log("game service: score " + score + " to " + list);
    }

    public static void Show(string list)
    {
        Debug.Log("game service: show " + list);
    }
}
