/*
 * Tracks the coins earned this level for the HUD and keeps the saved total in PlayerPrefs in step
 * on every add and subtract.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour
{
    public Text coinsText;
    public int earnedCoins,totalCoins;
    public Animation coinsAnimation;
    void Start()
    {
        totalCoins = PlayerPrefs.GetInt(GameConstants.totalCoins, 0);
        // The HUD shows this level's earnings, not the saved total.
        coinsText.text = earnedCoins.ToString();
    }

    public void addCoins(int coins)
    {
        coinsAnimation.Play();
        // The total is re-read from PlayerPrefs first, so spending written elsewhere, such as by
        // Clock.stopTime, is kept.
        totalCoins = PlayerPrefs.GetInt(GameConstants.totalCoins, 0);
        earnedCoins += coins;
        totalCoins += coins;
        PlayerPrefs.SetInt(GameConstants.totalCoins, totalCoins);
        coinsText.text = earnedCoins.ToString();
    }
    public void subtractCoins(int coins)
    {
        SoundManager.instance.coinsSubtractSound(1f);
        coinsAnimation.Play();
        totalCoins = PlayerPrefs.GetInt(GameConstants.totalCoins, 0);
        totalCoins -= coins;
        PlayerPrefs.SetInt(GameConstants.totalCoins, totalCoins);
        // Subtraction changes only the saved total, so the displayed earnings stay the same.
        coinsText.text = earnedCoins.ToString();
    }
}
