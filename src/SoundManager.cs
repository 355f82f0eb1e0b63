/*
 * Plays the game's sounds and music. One instance lives across scene loads; a copy built with a
 * later scene destroys itself. Each xxxSound method plays its clip once on soundSource while
 * PlayerPrefs SoundStatus is 1 (the default), and music plays on musicSource while MusicStatus is 1.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Set only by the first copy's Awake and never cleared by this class, so it stays null until
    /// then, and any SoundManager.instance call made earlier dereferences null.
    /// </summary>
    public static SoundManager instance;
    /// <summary>
    /// All effects share soundSource, where PlayOneShot lets them overlap; musicSource holds a
    /// single looping track that changeTrack swaps.
    /// </summary>
    public AudioSource soundSource, musicSource;
    /// <summary>
    /// Tracks meant for changeTrack; nothing in this class picks among them.
    /// </summary>
    public AudioClip mainMenu, levelSelection, gamePlay;
    /// <summary>
    /// Effect clips, each played only through its xxxSound wrapper below; one left unassigned
    /// reaches PlayOneShot as null.
    /// </summary>
    public AudioClip kitchup, action, boilingComplete, boilingPan, burnt, button, coffeePouring, coinsAdd, coinsCount, coinsSubtract, cook, customerIn, customerOut, customerThinking, cutting, doorClose, doorOpen, dustBin, eating, femaleAngry, femaleHappy, femaleWaiting, frying, grill, grinder, itemPick, itemPlacement, itemUnlock, levelComplete, levelFail, maleAngry, maleHappy, maleWaiting, oven, pizzaDoughRouling, popDownDialogue, popUpDialogue, scoreAdd, taskFinish, timeOut, typing;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // The whole duplicate GameObject goes, not just this component, so clips and sources
            // set on a later scene's copy are dropped and the first copy's assignments stay in
            // use.
            Destroy(gameObject);
        }
    }

    public void playSound(AudioClip clip, float volume)
    {
        // Read on every call, not cached, so changing the pref silences the next effect at once; a
        // missing key counts as on. Effects already sounding keep going until stopSound.
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1)
        {
            // volume scales soundSource's own volume, so 0.5 plays at half of it.
            soundSource.PlayOneShot(clip, volume);
        }
    }
    public void stopSound()
    {
        // Ends every effect still sounding on soundSource, not only the latest, and ignores the
        // sound setting.
        soundSource.Stop();
    }

    public void changeTrack(AudioClip track)
    {
        // Clip and loop are set even while music is off, so a later playMusic after music is
        // switched back on starts this track.
        musicSource.clip = track;
        musicSource.loop = true;
        playMusic();
    }
    public void playMusic()
    {
        // Same rule as playSound: with MusicStatus 0 the call does nothing, while stopMusic always
        // stops.
        if (PlayerPrefs.GetInt(GameConstants.musicStatus, 1) == 1)
        {
            musicSource.Play();
        }
    }
    public void stopMusic()
    {
        musicSource.Stop();
    }

    /// <summary>
    /// Each wrapper passes its own field and the volume on unchanged; for example buttonSound(0.5f)
    /// plays button at half volume when SoundStatus is 1 and nothing otherwise.
    /// </summary>
    public void KitchupSound(float volume) { playSound(kitchup, volume); }
    public void actionSound(float volume) { playSound(action, volume); }
    public void boilingCompleteSound(float volume) { playSound(boilingComplete, volume); }
    public void boilingPanSound(float volume) { playSound(boilingPan, volume); }
    public void burntSound(float volume) { playSound(burnt, volume); }
    public void buttonSound(float volume) { playSound(button, volume); }
    public void coffeePouringSound(float volume) { playSound(coffeePouring, volume); }
    public void coinsAddSound(float volume) { playSound(coinsAdd, volume); }
    public void coinsCountSound(float volume) { playSound(coinsCount, volume); }
    public void coinsSubtractSound(float volume) { playSound(coinsSubtract, volume); }
    public void cookSound(float volume) { playSound(cook, volume); }
    public void customerInSound(float volume) { playSound(customerIn, volume); }
    public void customerOutSound(float volume) { playSound(customerOut, volume); }
    public void customerThinkingSound(float volume) { playSound(customerThinking, volume); }
    public void cuttingSound(float volume) { playSound(cutting, volume); }
    public void doorCloseSound(float volume) { playSound(doorClose, volume); }
    public void doorOpenSound(float volume) { playSound(doorOpen, volume); }
    public void dustBinSound(float volume) { playSound(dustBin, volume); }
    public void eatingSound(float volume) { playSound(eating, volume); }
    public void femaleAngrySound(float volume) { playSound(femaleAngry, volume); }
    public void femaleHappySound(float volume) { playSound(femaleHappy, volume); }
    public void femaleWaitingSound(float volume) { playSound(femaleWaiting, volume); }
    public void fryingSound(float volume) { playSound(frying, volume); }
    public void grillSound(float volume) { playSound(grill, volume); }
    public void grinderSound(float volume) { playSound(grinder, volume); }
    public void itemPickSound(float volume) { playSound(itemPick, volume); }
    public void itemPlacementSound(float volume) { playSound(itemPlacement, volume); }
    public void itemUnlockSound(float volume) { playSound(itemUnlock, volume); }
    public void levelCompleteSound(float volume) { playSound(levelComplete, volume); }
    public void levelFailSound(float volume) { playSound(levelFail, volume); }
    public void maleAngrySound(float volume) { playSound(maleAngry, volume); }
    public void maleHappySound(float volume) { playSound(maleHappy, volume); }
    public void maleWaitingSound(float volume) { playSound(maleWaiting, volume); }
    public void ovenSound(float volume) { playSound(oven, volume); }
    public void pizzaDoughRoulingSound(float volume) { playSound(pizzaDoughRouling, volume); }
    public void popDownDialogueSound(float volume) { playSound(popDownDialogue, volume); }
    public void popUpDialogueSound(float volume) { playSound(popUpDialogue, volume); }
    public void scoreAddSound(float volume) { playSound(scoreAdd, volume); }
    public void taskFinishSound(float volume) { playSound(taskFinish, volume); }
    public void timeOutSound(float volume) { playSound(timeOut, volume); }
    public void typingSound(float volume) { playSound(typing, volume); }
}
