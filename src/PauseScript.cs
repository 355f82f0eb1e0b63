/*
 * Drives the in-game pause dialog. Opening it slides the dialog in and freezes time once it
 * arrives. Each button goes through commonThings first, which stops a slide still running,
 * restores time, plays a click and logs a screen view. Sound and music settings live in
 * PlayerPrefs as 1 (on, the default) or 0.
 * The button sprites mirror them, with index 0 for on and 1 for off. Closing slides the dialog
 * back to its old position and only then deactivates its parent, which the opening path
 * reactivates first.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScript : MonoBehaviour {
	public GameObject pauseDialogue;
	public GameObject pauseDialogueNewPosition,pauseDialogueOldPosition;
	public int rotationCounter;
	public Sprite[] soundButtons,musicButtons;

	// Use this for initialization
	void Start () {
	
		// The sound icon is the first child of the dialog's third child; the music icon below is
		// the fourth child's first child.
		if(PlayerPrefs.GetInt(GameConstants.soundStatus,1)==1){
			pauseDialogue.transform.GetChild(2).GetChild(0).GetComponent<Image>().sprite=soundButtons[0];
		}else{
			pauseDialogue.transform.GetChild(2).GetChild(0).GetComponent<Image>().sprite=soundButtons[1];
		}

		if(PlayerPrefs.GetInt(GameConstants.musicStatus,1)==1){
			pauseDialogue.transform.GetChild(3).GetChild(0).GetComponent<Image>().sprite=musicButtons[0];
		}else{
			pauseDialogue.transform.GetChild(3).GetChild(0).GetComponent<Image>().sprite=musicButtons[1];
		}
	}
	
	public void clickOnPauseButton(){
		commonThings("Pause Button Clicked");
		ConsoliGSSUtills.showAd(3);
		// The parent must be active before the tween, or the dialog would move while hidden.
		pauseDialogue.transform.parent.gameObject.SetActive(true);
		LeanTween.moveY(pauseDialogue,pauseDialogueNewPosition.transform.position.y,0.3f).setOnComplete(()=>{
			// Time freezes only after the slide ends; commonThings sets it back to 1 on any later
			// button press.
			Time.timeScale=0;
		});
	}
	
	public void clickOnReplay(){
		commonThings("Replay Button Clicked from Pause Dialogue");
		// Menu.Start reads and clears this flag, so reloading scene 0 opens level selection
		// instead of the main menu.
		PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive,1);
		Application.LoadLevel(0);	
		LeanTween.moveY(pauseDialogue,pauseDialogueOldPosition.transform.position.y,0.3f).setOnComplete(diableParentOfDialogue);
	}

	public void clickOnResume(){		
		commonThings("Resume Button Clicked from Pause Dialogue");
		LeanTween.moveY(pauseDialogue,pauseDialogueOldPosition.transform.position.y,0.3f).setOnComplete(diableParentOfDialogue);
	}

	/// <summary>
	/// Flips the stored sound setting and its icon, then closes the dialog, so toggling also
	/// resumes play.
	/// </summary>
	public void soundToggle(){
		if(PlayerPrefs.GetInt(GameConstants.soundStatus,1)==1){
			PlayerPrefs.SetInt(GameConstants.soundStatus,0);
			pauseDialogue.transform.GetChild(2).GetChild(0).GetComponent<Image>().sprite=soundButtons[1];
		}else{
			PlayerPrefs.SetInt(GameConstants.soundStatus,1);
			pauseDialogue.transform.GetChild(2).GetChild(0).GetComponent<Image>().sprite=soundButtons[0];
		}
		commonThings("Sound Toggle Button Clicked from Pause Dialogue");
		LeanTween.moveY(pauseDialogue,pauseDialogueOldPosition.transform.position.y,0.3f).setOnComplete(diableParentOfDialogue);
	}
	
	public void musicToggle(){		
		if(PlayerPrefs.GetInt(GameConstants.musicStatus,1)==1){
			PlayerPrefs.SetInt(GameConstants.musicStatus,0);
			// Music is stopped or started at once, while the sound branch above only changes the
			// stored value and icon.
			SoundManager.instance.stopMusic();
			pauseDialogue.transform.GetChild(3).GetChild(0).GetComponent<Image>().sprite=musicButtons[1];
		}else{
			PlayerPrefs.SetInt(GameConstants.musicStatus,1);
			SoundManager.instance.playMusic();
			pauseDialogue.transform.GetChild(3).GetChild(0).GetComponent<Image>().sprite=musicButtons[0];
		}
		commonThings("Music Toggle Button Clicked from Pause Dialogue");
		LeanTween.moveY(pauseDialogue,pauseDialogueOldPosition.transform.position.y,0.3f).setOnComplete(diableParentOfDialogue);
	}
	
	public void clickOnHomeButton(){
		commonThings("Home Button Clicked from Pause Dialogue");
		ConsoliGSSUtills.showAd(1);
		// Leaves without the closing tween; loading scene 0 replaces this dialog.
		Application.LoadLevel(0);
	}

	/// <summary>
	/// Completion callback for every closing tween.
	/// </summary>
	public void diableParentOfDialogue(){
		pauseDialogue.transform.parent.gameObject.SetActive(false);
	}

	public void commonThings(string text){
		// A slide still running is cancelled first, so its completion cannot freeze time after a
		// close or hide the dialog after a reopen.
		LeanTween.cancel(pauseDialogue);
		Time.timeScale=1;
		SoundManager.instance.buttonSound(1);
		ConsoliAds.Instance.LogScreen(text);
	}
}
