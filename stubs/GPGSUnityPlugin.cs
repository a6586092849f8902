// Stand-in for the play-services plugin (sign-in and leaderboards): it keeps and logs the last
// score sent to each leaderboard and logs what it would show.
using System.Collections.Generic;
using UnityEngine;

public static class GPGSUnityPlugin
{
    public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
    static bool signedIn;

    public static void StartPlay(bool debugLog) { Debug.Log("play services: started"); }
    public static void StartConnections() { Debug.Log("play services: connecting"); }
    public static bool IsSignedIn() { return signedIn; }
    public static void BeginUserInitiatedSignIn() { signedIn = true; Debug.Log("play services: signed in"); }

    public static void SubmitScoreImmediate(string leaderboardId, long score)
    {
        scores[leaderboardId] = score;
        Debug.Log("play services: score " + score + " sent to leaderboard " + leaderboardId);
    }

    public static void ShowLeaderboard(string leaderboardId) { Debug.Log("play services: showing leaderboard " + leaderboardId); }
}
