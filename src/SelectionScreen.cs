/*
 * Level selection screen. On start it scrolls to a position saved in PlayerPrefs. Back returns to
 * the main menu with an ad, and Escape shows an exit ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionScreen : MonoBehaviour {

	public GameObject menu,canvas,levelSelection;
	public Scrollbar scrolBarValue;
	public int scrolBarNumber;
	// Use this for initialization
	void Awake () {	
	}

	void Start(){
		scrolBarNumber=PlayerPrefs.GetInt(GameConstants.scrolValueConstant,0);
		// Saved numbers map in bands of six: 7–12 gives 0.25, 13–18 gives 0.5, 19–24 gives 0.75,
		// and 25 and up gives 1. Below 7 the scrollbar keeps its current value. For example, 15
		// gives 0.5.
		if(scrolBarNumber>=25){
			scrolBarValue.value=1;
		}else if(scrolBarNumber>=19 && scrolBarNumber<=24){
			scrolBarValue.value=0.75f;
		}else if(scrolBarNumber>=13 && scrolBarNumber<=18){
			scrolBarValue.value=0.5f;
		}else if(scrolBarNumber>=7 && scrolBarNumber<=12){
			scrolBarValue.value=0.25f;
		}
	}

	public void Back(){
		ConsoliAds.Instance.LogScreen("Menu button Pressed from Level Selection Screen");
		ConsoliGSSUtills.showAd(1);
		menu.SetActive(true);
		canvas.SetActive(true);
		levelSelection.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ConsoliAds.Instance.LogScreen("User exit from Game");
			ConsoliGSSUtills.showExitAd();
		}
	}
}
