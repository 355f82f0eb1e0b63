/*
 * Drives the level countdown as a radial fill. A coroutine ticks every 0.1 s, filling the first
 * image, switching to the second at half time, and at zero it plays a sound and reports time up
 * through UiManager. stopTime lets the player spend saved coins to halt that coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Clock : MonoBehaviour
{ 
    public GameObject[] fillObjects;
    public int totaltime;
    public Coroutine timerCoroutine;
    public bool isTimeRunning;
    public bool isStopTimePressed;
    public void runClock(float timeOfLevel)
    {
        // Every fill image starts hidden and empty, and only the first is shown.
        for(int i = 0; i < fillObjects.Length; i++)
        {
            fillObjects[i].SetActive(false);
            fillObjects[i].GetComponent<Image>().fillAmount = 0;
            
        }
        fillObjects[0].SetActive(true);
        timerCoroutine = StartCoroutine(startClockTiking(timeOfLevel));
    }
    IEnumerator startClockTiking(float timer)
    {
        float time = timer;
        float difference;
        float halfTime = time / 2;
        isTimeRunning = true;
        while (true)
        {
            // Fill is the elapsed fraction: with 60 s, at timer 45 both images read 0.25, and from
            // timer 30 on the second image is the one shown.
            float ratioOfFillAmount = timer / time;
            difference = 1f - ratioOfFillAmount;
            fillObjects[0].GetComponent<Image>().fillAmount = difference;
            fillObjects[1].GetComponent<Image>().fillAmount = difference;
            if (timer <= halfTime)
            {
                fillObjects[0].SetActive(false);
                fillObjects[1].SetActive(true);
            }
            // The timer drops 0.1 per 0.1 s wait, and WaitForSeconds follows Time.timeScale.
            timer -= 0.1f;
            if (timer <= 0)
            {
                SoundManager.instance.timeOutSound(1f);
                UiManager.instance.timeEndOfLevel();
                isTimeRunning = false;
                break;
            }
            yield return  new WaitForSeconds(0.1f);
        }
    }
    public void stopTime(int price)
    {
       int totalCoins = PlayerPrefs.GetInt(GameConstants.totalCoins, 0);
        // Works only with enough saved coins, only once per clock and only while the countdown
        // runs; nothing here restarts the coroutine.
        if (price <= totalCoins && isStopTimePressed == false && isTimeRunning == true)
        {
           StopCoroutine(timerCoroutine);
            totalCoins -= price;
            PlayerPrefs.SetInt(GameConstants.totalCoins, totalCoins);
            SoundManager.instance.coinsSubtractSound(1f);
            isStopTimePressed = true;
        }
    }
}
