/*
 * Holds the run's shared state in statics and runs the countdown: Start arms a fresh run from
 * RestartTiming, and each Update subtracts frame time until it reaches zero and ends the run
 * through ScoreManager.GameOver.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static bool GameStart;
    public static bool Bonus;
    public static int Score;
    public static int BonusScore;
    public static int EnemiesKilled;
    public static int LevelNo;
    public static int NoOfEnemiesToKill;
    public static int LevelPrice;
    public static float TimeRemaining;
    public static float RestartTiming;
    public static string MoneyCounterKey = "MoneyCounter";

    // Use this for initialization
    void Start()
    {
        ScoreManager.GameOver = false;
        PlayerMovement.FireFlag = true;
        // RestartTiming must already hold the level's time (120 for level 1), or the first Update
        // ends the run at once.
        TimeRemaining = RestartTiming;
        GameStart = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameStart && !ScoreManager.GameOver)
        {
            TimeRemaining -= Time.deltaTime;
            if (TimeRemaining <= 0f)
            {
                TimeRemaining = 0f;
                ScoreManager.GameOver = true;
            }
        }
    }
}
