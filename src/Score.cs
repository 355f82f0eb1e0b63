/*
 * Shows the stored total score and animates a fill bar with up to three stars as customers are
 * served. updateTotalCustomers sets the total. addScore adds points and starts updateFillbar,
 * which grows the bar from the ratio reached last time toward served over total.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Score : MonoBehaviour {

	public Text scoreText;
	public int totalScore;
	public Image[] starsImages;
	public Sprite star;
	public float totalCustomers;
	public Image fillBarImage;
	public float previosRatio;
	public int starCounter;

	// Use this for initialization
	void Start () {
		totalScore=PlayerPrefs.GetInt(GameConstants.totalScore,0);
		scoreText.text=totalScore.ToString();
	}

	public void updateTotalCustomers(int customers){
		totalCustomers=customers;
	}
	
	public void addScore(int score,float serveCustomers){
		SoundManager.instance.scoreAddSound(1);
		totalScore=PlayerPrefs.GetInt(GameConstants.totalScore,0);
		totalScore+=score;
		PlayerPrefs.SetInt(GameConstants.totalCoins,totalScore);
		scoreText.text=totalScore.ToString();
		StartCoroutine(updateFillbar(serveCustomers));
	}
	
	/// <summary>
	/// Grows in 0.05 steps every 0.1 seconds, with stars at 0.3, 0.7 and 0.9. Starting from 0.2
	/// with 3 of 5 served, the limit is 0.6: the bar passes 0.3 for one star and stops after
	/// passing 0.6. It is then set to exactly 0.6, which is saved as the next start. Nothing runs
	/// when served exceeds the total.
	/// </summary>
	IEnumerator updateFillbar(float customers){
		float fillRatio=previosRatio;
		float fillRatioLimmit=customers/totalCustomers;
		if(customers<=totalCustomers){
			for(;;){
				fillRatio+=0.05f;
				if(fillRatio>=0.3f && fillRatio<0.7f){
					starCounter=1;
					updateStars(1);
				}else if(fillRatio>=0.7f && fillRatio<0.9f){
					starCounter=2;
					updateStars(2);
				}else if(fillRatio>=0.9f){
					starCounter=3;
					updateStars(3);
				}
				// The star check runs before this limit check, so the step that overshoots the
				// limit still counts toward a star.
				if(fillRatio<=fillRatioLimmit){
					fillBarImage.fillAmount=fillRatio;
				}else{
					fillBarImage.fillAmount=fillRatioLimmit;
					previosRatio=fillRatioLimmit;
					break;
				}
				yield return new WaitForSeconds(0.1f);
			}
		}
	}

	/// <summary>
	/// Only sets sprites and never clears them, so stars already shown stay shown.
	/// </summary>
	public void updateStars(int number){
		for(int a=0;a<number;a++){
			starsImages[a].sprite=star;
		}
	}
}
