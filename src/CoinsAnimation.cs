/*
 * Collects a served customer's coins when tapped. It hides the parent image and plays particles
 * and a repeating coin sound. After a waitTime scale tween it frees the customer slot, hides the
 * parent and credits customerReward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class CoinsAnimation : MonoBehaviour, IPointerClickHandler
{
   public Animation coinsAnimation;
   public int customerReward;
   public int customerNumber;
   public float waitTime;
   public ParticleSystem coinsParticles;
   public bool isTimeOutCustomer;

   void Start()
   {
      
   }

   public void OnPointerClick(PointerEventData eventData)
   {
       animateCoins();
   }
   public void animateCoins()
    {
        // The parent image stays off while a pickup runs, so a second tap then is ignored and the
        // reward is credited once.
        if (!transform.parent.GetComponent<UnityEngine.UI.Image>().enabled)
        {
            return;
        }
        // The first collect ever turns off the tutorial hints.
        if (PlayerPrefs.GetInt("isCoinsPickedToturial",0) == 0)
        {
            PlayerPrefs.SetInt("isCoinsPickedToturial",1);
            GameManager.instance.doOffTutotials();
        }
        StartCoroutine(runSoundOfCoins());
        // The parent image is hidden only for the effect and is re-enabled after the parent is
        // deactivated, so it shows again the next time the parent appears.
        transform.parent.GetComponent<UnityEngine.UI.Image>().enabled = false;
        coinsParticles.gameObject.SetActive(true);
        GameManager.instance.updateUI();
        LeanTween.scale(gameObject, new Vector3(1.5f, 1.5f, 1.5f), waitTime).setOnComplete(() =>
        {
            // Runs after the scale tween, so waitTime sets how long the pickup effect lasts before
            // the next customer comes and the coins are credited.
            GameManager.instance.customerServedSendNextIfAvailable(customerNumber);
            coinsParticles.gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
            transform.parent.GetComponent<UnityEngine.UI.Image>().enabled = true;
            UiManager.instance.addCoins(customerReward);
        });
    }

    IEnumerator runSoundOfCoins()
    {
        // Plays the coin sound about ten times, 0.1 s apart, counting down from 1 by 0.1.
        float counter = 1f;
        while (true)
        {
            counter -= 0.1f;
            SoundManager.instance.coinsAddSound(1f);
            yield return new WaitForSeconds(0.1f);
            if(counter <= 0)
            {
                break;
              }
        }


    }
}
