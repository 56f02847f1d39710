// Stand-in for Stan's Assets' Google Play plugin, a sign-in service: it keeps the achievements
// unlocked, the scores submitted and the screens shown, and logs them.
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Pattern
{
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                }
                if (instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<T>();
                }
                return instance;
            }
        }
    }
}

public class GooglePlayManager : SA.Common.Pattern.Singleton<GooglePlayManager>
{
    public readonly List<string> UnlockedAchievements = new List<string>();
    public readonly Dictionary<string, long> SubmittedScores = new Dictionary<string, long>();
    public readonly List<string> ScreensShown = new List<string>();

    public void ShowLeaderBoardsUI()
    {
        Debug.Log("GooglePlayManager: leaderboards screen");
        ScreensShown.Add("leaderboards");
    }

    public void ShowAchievementsUI()
    {
        Debug.Log("GooglePlayManager: achievements screen");
        ScreensShown.Add("achievements");
    }

    public void SubmitScoreById(string leaderboardId, long score, string scoreTag)
    {
        Debug.Log("GooglePlayManager: score " + score + " submitted to " + leaderboardId);
        // Each submission replaces the stored score, even a lower one, and the tag is ignored;
        // Google Play keeps a player's best score on a leaderboard.
        SubmittedScores[leaderboardId] = score;
    }

    public void UnlockAchievement(string achievementId)
    {
        Debug.Log("GooglePlayManager: achievement " + achievementId + " unlocked");
        if (!UnlockedAchievements.Contains(achievementId))
        {
            UnlockedAchievements.Add(achievementId);
        }
    }
}

// The plugin's demo tab base.
public class FeatureTab : MonoBehaviour
{
}
