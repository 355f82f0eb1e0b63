/*
 * Shows the end-of-level dialogues. levelCompleted or levelFailed saves the best star count,
 * fills in the served-customer text, slides a dialogue in and then animates the earned and total
 * coin counters. When the total counter finishes, it advances a saved ad counter that shows an
 * interstitial or the rate prompt. The replay, home, next and watch buttons all pass through
 * commonThings, which restores Time.timeScale before scene 0 loads or a rewarded video plays. A
 * shown rewarded video calls giveRewardOnVideo through the event subscribed in Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameComplete : MonoBehaviour
{
		public GameObject levelCompleteDialogue;
		public GameObject levelFailDialogue;
		public GameObject newPosition;
		public Sprite star;
		public Animation levelCompleteAnimation;
		public Animation levelFailAnimation;
		public Text[] earnedCoinsText;
		public Text[] totalCoinsText;
		public Text[] serveCustomersText;
		public Text[] totalCustomersText;
		public ParticleSystem starsParticles;
		void Start ()
		{
			ConsoliAds.onRewardedVideoAdShownEvent +=giveRewardOnVideo;

		}
		void OnDestroy ()
		{
			ConsoliAds.onRewardedVideoAdShownEvent -=giveRewardOnVideo;
		}
		public void levelCompleted (int stars)
		{
				SoundManager.instance.stopMusic ();
				SoundManager.instance.levelCompleteSound (1);
				// Stars are saved per level; level 3, for example, stores them under LevelStars3. A
				// replay keeps the best count earned so far.
				PlayerPrefs.SetInt (GameConstants.levelStar + GameManager.instance.levelNumber, Mathf.Max (stars, PlayerPrefs.GetInt (GameConstants.levelStar + GameManager.instance.levelNumber, 0)));
				for (int i = 0; i < stars; i++) {
						// Marks the first stars children of the dialogue's first child, so that
						// child needs at least as many children as the highest star count.
						levelCompleteDialogue.transform.GetChild (0).GetChild (i).GetComponent<Image> ().sprite = star;
				}
				serveCustomersText [0].text = "" + GameManager.instance.serveCustomers;
				totalCustomersText [0].text = "/" + GameManager.instance.totalCustomersOfLevel;
				levelCompleteDialogue.transform.parent.gameObject.SetActive (true);
				LeanTween.moveY (levelCompleteDialogue, newPosition.transform.position.y, 0.3f).setOnComplete (() => {

						levelCompleteAnimation.Play ();
						int earnedCoins = UiManager.instance.coins.earnedCoins;
						StartCoroutine (countEarnedCoins (earnedCoins));
						StartCoroutine (countTotalCoins ());
						starsParticles.gameObject.SetActive(true);
				});
				ConsoliAds.Instance.LogScreen ("Level " + GameManager.instance.levelNumber + " Completed");
		}

		public void levelFailed ()
		{
				SoundManager.instance.stopMusic ();
				SoundManager.instance.levelFailSound (1);
				// A failure stores 0 stars for a level never completed and keeps the best count of
				// an earlier completion.
				PlayerPrefs.SetInt (GameConstants.levelStar + GameManager.instance.levelNumber, Mathf.Max (0, PlayerPrefs.GetInt (GameConstants.levelStar + GameManager.instance.levelNumber, 0)));

				serveCustomersText [1].text = "" + GameManager.instance.serveCustomers;
				totalCustomersText [1].text = "/" + GameManager.instance.totalCustomersOfLevel;
				levelCompleteDialogue.transform.parent.gameObject.SetActive (true);
				LeanTween.moveY (levelFailDialogue, newPosition.transform.position.y, 0.3f).setOnComplete (() => {
						levelFailAnimation.Play ();
						int earnedCoins = UiManager.instance.coins.earnedCoins;
						StartCoroutine (countEarnedCoins (earnedCoins));
						StartCoroutine (countTotalCoins ());
				});
				ConsoliAds.Instance.LogScreen ("Level " + GameManager.instance.levelNumber + " failed");
		}

		IEnumerator countEarnedCoins (int coins)
		{
				// The counter drops by 0.05 on each 0.05-second step, giving roughly 20 random
				// values over about one second before the real figure is shown.
				float counter = 1.0f;
				while (true) {
					SoundManager.instance.coinsCountSound(1);
						int randomNumber = Random.Range (0, coins);
						earnedCoinsText [0].text = "" + randomNumber;
						earnedCoinsText [1].text = "" + randomNumber;
						counter -= 0.05f;
						if (counter <= 0) {
								break;
						}
						yield return new WaitForSeconds (0.05f);
				}
				earnedCoinsText [0].text = "" + coins;
				earnedCoinsText [1].text = "" + coins;

		}

		IEnumerator countTotalCoins ()
		{
				int coins = PlayerPrefs.GetInt (GameConstants.totalCoins, 0);
				float counter = 1.0f;
				while (true) {
						SoundManager.instance.coinsCountSound(1);
						int randomNumber = Random.Range (0, coins);
					totalCoinsText [0].text = "" + randomNumber;
					totalCoinsText [1].text = "" + randomNumber;
						counter -= 0.05f;
						if (counter <= 0) {
								break;
						}
						yield return new WaitForSeconds (0.05f);
				}
				totalCoinsText [0].text = "" + coins;
			totalCoinsText [1].text = "" + coins;
		int adCounter = PlayerPrefs.GetInt ("AdsCounter", 0);
		// With the counter at 0 on level 2, an ad shows and the counter becomes 1; the next three
		// calls raise it to 4, which opens the rate dialogue and resets it to 0. On level 1, a
		// counter of 0 just becomes 1 with no ad.
		if (adCounter == 0&&GameManager.instance.levelNumber!=1) {
			ConsoliGSSUtills.showAd (2);
			adCounter++;
		} else {
			adCounter++;
			if (adCounter == 4) {
				GameManager.instance.callRateDialogue();
			   
				adCounter = 0;
			}
		}
		PlayerPrefs.SetInt ("AdsCounter", adCounter);

		}

		public void clickOnReplay ()
		{
				commonThings ("Replay Button Clicked From Game Complete");
				PlayerPrefs.SetInt (GameConstants.shouldLevelScreenActive, 1);
				Application.LoadLevel (0);
		}

		public void clickOnHome ()
		{
				commonThings ("Home Button Clicked From Game Complete");
				PlayerPrefs.SetInt (GameConstants.shouldLevelScreenActive, 0);
		ConsoliGSSUtills.showAd (1);
		Application.LoadLevel (0);
		}

		public void clickOnNext ()
		{
				commonThings ("Next Button Clicked From Game Complete");
				// Finishing level 3 stores levelNumber4 = 1 and sets the scroll value to 4 before
				// reloading scene 0.
				PlayerPrefs.SetInt (GameConstants.LevelNumber + (GameManager.instance.levelNumber + 1), 1);
				PlayerPrefs.SetInt (GameConstants.scrolValueConstant, GameManager.instance.levelNumber + 1);
				PlayerPrefs.SetInt (GameConstants.shouldLevelScreenActive, 1);
				Application.LoadLevel (0);
		}

		public void clickOnWatch ()
		{
				commonThings ("Rewarded Video Button Pressed from Game Complete Dialogue");
		ConsoliGSSUtills.showRewardedVideo();
		}

		public void commonThings (string text)
		{
				SoundManager.instance.buttonSound (1.0f);
				ConsoliAds.Instance.LogScreen (text);
				// Resets Time.timeScale to 1, so whatever follows does not run under a changed
				// time scale.
				Time.timeScale = 1;
		}
		public void giveRewardOnVideo()
		{
			int totalCoins = PlayerPrefs.GetInt (GameConstants.totalCoins, 0);
			int earnedCoins = UiManager.instance.coins.earnedCoins;
			// Earned coins of 30 add 60 to the stored total, and the earned counter replays toward
			// 60; the total text is not recounted here.
			earnedCoins = earnedCoins * 2;
			totalCoins += earnedCoins;
			PlayerPrefs.SetInt (GameConstants.totalCoins, totalCoins);
			StartCoroutine (countEarnedCoins (earnedCoins));
		}
}
