/*
 * Starts a game from the title screen. GameStart takes a music key, sets the matching SoundManager
 * flag true and every other flag false, turns on nightmare mode for keys starting with "n", counts
 * the attempt and loads scene 1. The review property stores a flag in PlayerPrefs under "Review".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleManager : MonoBehaviour
{
    public static TitleManager instance;
    public static int challengeCount; // 도전 횟수, 첫 도전이 1

    public int review {
        set { PlayerPrefs.SetInt("Review", value); }
        // Gives 0 until a value has been stored.
        get { return PlayerPrefs.GetInt("Review", 0); }
    }

    void Awake()
    {
        if (instance != null)
        {
            return;
        }

        instance = this;
    }

    public void GameStart(string music) // aRandom, a1..a7, nRandom, n1..n7
    {
        // Each flag is true only if its key matches the argument exactly, so an unknown key leaves
        // all the flags false.
        SoundManager.aRandom = music == "aRandom";
        SoundManager.a1bool = music == "a1";
        SoundManager.a2bool = music == "a2";
        SoundManager.a3bool = music == "a3";
        SoundManager.a4bool = music == "a4";
        SoundManager.a5bool = music == "a5";
        SoundManager.a6bool = music == "a6";
        SoundManager.a7bool = music == "a7";

        SoundManager.nRandom = music == "nRandom";
        SoundManager.n1bool = music == "n1";
        SoundManager.n2bool = music == "n2";
        SoundManager.n3bool = music == "n3";
        SoundManager.n4bool = music == "n4";
        SoundManager.n5bool = music == "n5";
        SoundManager.n6bool = music == "n6";
        SoundManager.n7bool = music == "n7";

        // For example, "n3" and "nRandom" turn nightmare mode on, while "a3" turns it off.
        PerformanceManager.nightmareModeOn = music.StartsWith("n");

        // The counter is static, so it survives the scene load, and the first GameStart makes it
        // 1.
        challengeCount++;
        SceneManager.LoadScene(1);
    }

    public void ReviewButton()
    {
        review = 1;
    }
}
