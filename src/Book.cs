/*
 * Opens and closes the recipe dialog by sliding it between two positions, and pauses the game
 * while it is open.
 */
using UnityEngine;

public class Book : MonoBehaviour
{
    public GameObject RecipyDialogue;
    public GameObject[] positions;

    void Start()
    {
        
    }
    void Update()
    {
        
    }
    public void clickOnBookButton()
    {
        // The first open ever also clears the active tutorial hints; the PlayerPrefs flag keeps
        // this to once.
        if (PlayerPrefs.GetInt("isBookOpenToturialRun",0) == 0)
        {
            PlayerPrefs.SetInt("isBookOpenToturialRun",1);
            GameManager.instance.doOffTutotials();
        }
        SoundManager.instance.buttonSound(1f);
        SoundManager.instance.popUpDialogueSound(1f);
        RecipyDialogue.transform.parent.gameObject.SetActive(true);
        // A slide-out still running is cancelled, so its completion cannot hide the reopened
        // dialog.
        LeanTween.cancel(RecipyDialogue);
        LeanTween.moveY(RecipyDialogue, positions[0].transform.position.y, 0.3f).setOnComplete(() =>
        {
            // The pause starts only once the slide-in has finished.
            Time.timeScale = 0;
        });
    }
    public void clickOnCrossButton()
    {
        // Time is resumed before the slide-out starts, and a slide-in still running is cancelled
        // so its completion cannot pause the game again. The first close ever also starts the
        // coin-pickup hint.
        LeanTween.cancel(RecipyDialogue);
        Time.timeScale = 1;
        if(PlayerPrefs.GetInt("isCoinsPickToturialRun", 0) == 0)
        {
            PlayerPrefs.SetInt("isCoinsPickToturialRun",1);
            GameManager.instance.tutorialOfPickCoins();
        }
        SoundManager.instance.buttonSound(1f);
        SoundManager.instance.popUpDialogueSound(1f);
        LeanTween.moveY(RecipyDialogue, positions[1].transform.position.y, 0.3f).setOnComplete(()=>
        {
            // The dialog's parent is hidden only after the dialog has slid out.
            RecipyDialogue.transform.parent.gameObject.SetActive(false);
        });
    }
}
