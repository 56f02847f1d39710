using UnityEngine;

/// <summary>
/// The player's coins, kept in PlayerPrefs under "HightScore" (the key the leaderboard submits), so
/// they last across scenes; an instance is made on first use if no scene holds one.
/// </summary>
public class ScoreManager : MonoBehaviour
{
    static ScoreManager instance;

    public static ScoreManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.FindObjectOfType<ScoreManager>();
            }
            if (instance == null)
            {
                instance = new GameObject("ScoreManager").AddComponent<ScoreManager>();
            }
            return instance;
        }
    }

    public int score
    {
        get { return PlayerPrefs.GetInt("HightScore"); }
        set
        {
            PlayerPrefs.SetInt("HightScore", value);
            PlayerPrefs.Save();
        }
    }

    public void AddScore(int value)
    {
        score += value;
    }
}
