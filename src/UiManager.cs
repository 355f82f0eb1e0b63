/*
 * Static entry point that forwards HUD requests to the coin counter, score, clock and level label,
 * and passes a clock time-out on to GameManager. Awake keeps the first instance only.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiManager : MonoBehaviour
{
    public static UiManager instance;
    public Coins coins;
    public Score score;
    public Clock clock;
    public Text levelText;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    public void addCoins(int coinsForAdd)
    {
        coins.addCoins(coinsForAdd);
    }
    public void subtractCoins(int coinsForSubtract)
    {
        coins.subtractCoins(coinsForSubtract);
    }
    public void addScore(float serveCustomers)
    {
        // Random.Range with int arguments excludes the upper bound, so the base score passed on is
        // 10 to 14.
        int randomNumber = Random.Range(10,15);
        score.addScore(randomNumber, serveCustomers);
    }
    public void startClock(int time)
    {
        clock.runClock(time);
    }
    public void setLevelText(int levelNumber)
    {
        levelText.text = levelNumber.ToString();
    }
    public void timeEndOfLevel()
    {
        GameManager.instance.timeUpOfLevel();
    }
}
