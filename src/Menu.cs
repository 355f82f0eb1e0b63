/*
 * Runs the main menu scene. Startup shows either the menu or level selection, syncs the sound and
 * music icons with PlayerPrefs, and starts the light and tomato animations. OpenButtons and
 * BackToPlace slide four side buttons out to their own places or back into one shared place, and
 * buttonsStatus records which. Escape in this scene logs a screen and shows an exit ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Menu : MonoBehaviour{

	public int rotationPerMin=5;
	public GameObject tomato1, tomato2, sound, music;
	private GameObject light1,light2;
	public GameObject[] panels;
	public GameObject store,moreApps,setting,about;
	public GameObject particle;
	public Transform buttonPlaces,storePlace,moreAppsPlace,settingPlace,aboutPlace;
	public Sprite musicOff,musicOn,soundOff,soundOn;
	public GameObject menu,canvas,levelSelection;
	bool buttonsStatus;

	/// <summary>
	/// The lights are found by tag before Start so its tweens have targets.
	/// </summary>
	void Awake(){
		light1 = GameObject.FindWithTag("Light1");
		light2 = GameObject.FindWithTag("Light2");
	}
	// Use this for initialization
	IEnumerator Start () {
		ConsoliGSSUtills.showBanner();
		SoundManager.instance.changeTrack(SoundManager.instance.mainMenu);
		// Set by the pause dialog's replay and cleared below, so a later plain load opens the
		// menu.
		if(PlayerPrefs.GetInt(GameConstants.shouldLevelScreenActive,0)==1){
			levelSelection.SetActive(true);
			menu.SetActive(false);
		}else{
			levelSelection.SetActive(false);
			menu.SetActive(true);
		}
		
		// Both settings default to 1, meaning on, when never stored.
		if(PlayerPrefs.GetInt(GameConstants.soundStatus,1)==1){
			sound.GetComponent<Image>().sprite=soundOn;
		}else{
			sound.GetComponent<Image>().sprite=soundOff;
		}
		
		if(PlayerPrefs.GetInt(GameConstants.musicStatus,1)==1){
			music.GetComponent<Image>().sprite=musicOn;
			SoundManager.instance.playMusic();
		}else{
			SoundManager.instance.stopMusic();
			music.GetComponent<Image>().sprite=musicOff;
		}

		PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive,0);
		particle.GetComponent<ParticleSystem> ().playbackSpeed = 0.5f;
		// The two lights swing to 5 degrees and back with periods of 2 and 1.8 seconds, so they
		// drift out of step.
		LeanTween.rotateZ(light1,5,2f).setLoopPingPong();
		LeanTween.rotateZ(light2,5,1.8f).setLoopPingPong();
		yield return new WaitForSeconds(0.83f);
		tomato1.GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds(0.83f);
		tomato2.GetComponent<Animator> ().enabled = true;
	}

	public void Play(){
		ConsoliGSSUtills.showBanner();
		SoundManager.instance.buttonSound(1);
		SoundManager.instance.changeTrack(SoundManager.instance.levelSelection);
		// The canvas is hidden too; SelectionScreen.Back shows the menu and canvas again.
		menu.SetActive(false);
		canvas.SetActive(false);
		levelSelection.SetActive(true);
	}

	public void MoreApps(){		
		Application.OpenURL("https://apps.example/more-apps");
		BackToPlace();
	}
	
	public void PrivacyPolicy(){
		SoundManager.instance.buttonSound(1);
		Debug.Log ("PrivacyPolicy");
		Application.OpenURL("http://studio.example/privacy-policy");
	}
	
	/// <summary>
	/// Folds the side buttons away first, which also plays the click sound.
	/// </summary>
	public void OpenPanel(int panelNo){
		BackToPlace();
		panels[panelNo].SetActive(true);
	}
	
	public void ClosePanel(int panelNo){
		SoundManager.instance.buttonSound(1);
		panels[panelNo].SetActive(false);
	}

	/// <summary>
	/// Only the stored setting and icon change; no sound is stopped or started here.
	/// </summary>
	public void SoundToggle(){
		if(PlayerPrefs.GetInt(GameConstants.soundStatus,1)==1){
			sound.GetComponent<Image>().sprite=soundOff;
			PlayerPrefs.SetInt(GameConstants.soundStatus,0);
		}else{
			sound.GetComponent<Image>().sprite=soundOn;
			PlayerPrefs.SetInt(GameConstants.soundStatus,1);
		}
		SoundManager.instance.buttonSound(1);
	}
	
	public void MusicToggle(){
		if(PlayerPrefs.GetInt(GameConstants.musicStatus,1)==1){
			music.GetComponent<Image>().sprite=musicOff;
			SoundManager.instance.stopMusic();
			PlayerPrefs.SetInt(GameConstants.musicStatus,0);
		}else{
			music.GetComponent<Image>().sprite=musicOn;
			PlayerPrefs.SetInt(GameConstants.musicStatus,1);
			SoundManager.instance.playMusic();
		}
		SoundManager.instance.buttonSound(1);
	}

	/// <summary>
	/// Any other string does nothing, and "google+" only writes a log line.
	/// </summary>
	public void Social(string media){
		switch(media){
		case "facebook":
			Application.OpenURL("https://social.example/facebook/studio");
			break;
		case "twitter":
			Application.OpenURL("https://social.example/twitter/studio");
			break;
		case "youtube":
			Application.OpenURL("https://social.example/youtube/studio");
			break;
		case "google+":
			Debug.Log ("google+ link");
			break;		
		case "moreApps":
			Application.OpenURL("https://apps.example/more-apps");
			break;
		}
	}
	
	public void OpenButtons(){
		SoundManager.instance.buttonSound(1);
		if(buttonsStatus){
			BackToPlace();
			buttonsStatus=false;
		}else{
			// Durations from 0.2 to 0.5 seconds make the buttons arrive one after another.
			LeanTween.move(store, storePlace, 0.2f);
			LeanTween.move(setting, settingPlace, 0.3f);
			LeanTween.move(about, aboutPlace, 0.4f);
			LeanTween.move(moreApps, moreAppsPlace, 0.5f);
			buttonsStatus=true;
		}
	}
	
	/// <summary>
	/// Resets the flag so the next OpenButtons opens, whichever path called this.
	/// </summary>
	public void BackToPlace(){
		buttonsStatus=false;
		SoundManager.instance.buttonSound(1);
		LeanTween.move(store, buttonPlaces, 0.2f);
		LeanTween.move(setting,buttonPlaces, 0.3f);
		LeanTween.move(about,buttonPlaces, 0.4f);
		LeanTween.move(moreApps,buttonPlaces, 0.5f);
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
