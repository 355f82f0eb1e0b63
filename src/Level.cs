/*
 * A level button in level selection. On start it shows its saved stars and unlock state from
 * PlayerPrefs. On click it stores this level's settings and loads scene 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour {

	public int levelNumber,levelTime,stars,totalCustomers,targetCustomers,numberForGiveData;
	// Use this for initialization
	void Start () {	
		// Level 1 is marked unlocked on every start, so it is always playable.
		PlayerPrefs.SetInt(GameConstants.LevelNumber+1,1);	
		// If unlocked, child 4's first levelStars children show the stars and child 5 is hidden.
		// If locked, the Button and Animator are off and child 5 is shown.
		if(PlayerPrefs.GetInt(GameConstants.LevelNumber+levelNumber,0)==1){
			int levelStars=PlayerPrefs.GetInt(GameConstants.levelStar+levelNumber,0);
			for(int a=0;a<levelStars;a++){
				transform.GetChild(4).GetChild(a).gameObject.SetActive(true);
			}
			transform.GetChild(5).gameObject.SetActive(false);
			// Child 3 and the Animator are on only for the newest unlocked level, whose successor
			// is still locked.
			if(PlayerPrefs.GetInt(GameConstants.LevelNumber+(levelNumber+1),0)!=1){
				transform.GetChild(3).gameObject.SetActive(true);
				transform.GetComponent<Animator>().enabled=true;
			}else{
				transform.GetChild(3).gameObject.SetActive(false);
				transform.GetComponent<Animator>().enabled=false;
			}
			transform.GetComponent<Button>().enabled=true;
		}else{
			transform.GetComponent<Animator>().enabled=false;
			transform.GetComponent<Button>().enabled=false;
			transform.GetChild(5).gameObject.SetActive(true);
			transform.GetChild(3).gameObject.SetActive(false);
		}
		// The listener is added even when locked; a disabled Button does not fire it.
		transform.GetComponent<Button>().onClick.AddListener(selectLevel);
	}

	public void selectLevel(){
		ConsoliGSSUtills.hideBanner();
		SoundManager.instance.buttonSound(1);
		// Stored zero-based: level 3 is saved as 2.
		PlayerPrefs.SetInt(GameConstants.selectedLevelNumber,levelNumber-1);
		PlayerPrefs.SetInt(GameConstants.selectedLevelTime,levelTime);
		PlayerPrefs.SetInt(GameConstants.selectedLevelTargetCustomers,targetCustomers);
		PlayerPrefs.SetInt(GameConstants.selectedLevelTotalCustomers,totalCustomers);
		PlayerPrefs.SetInt(GameConstants.numberForGiveDataToGP,numberForGiveData);
		Application.LoadLevel(1);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
