/*
 * Plays the pre-level cooking animation and starts the game at its end: the pan slides in, the
 * ingredients drop in, the lid closes, the pan pulses in size and slides out, then the panel hides
 * and GameManager.startGame runs.
 */
using System.Collections;
using UnityEngine;

public class ReadyToPlayAction : MonoBehaviour
{
    public GameObject[] boilingPanAndLid;
    public GameObject[] thingsToDrop;
    public GameObject[] positionObjects;

    public void playAction()
    {
        gameObject.SetActive(true);
        SoundManager.instance.actionSound(1f);
        LeanTween.move(boilingPanAndLid[0], positionObjects[0].transform.position, 0.3f).setOnComplete(() =>
        {
            for (int i = 0; i < thingsToDrop.Length; i++)
            {
                SoundManager.instance.actionSound(1f);
                // Each drop takes 0.1 to 0.4 s, so the ingredients land at different moments.
                float waitTime = Random.Range(0.1f, 0.4f);
                LeanTween.move(thingsToDrop[i], positionObjects[1].transform.position, waitTime).setOnComplete(() =>
                {

                });
            }
            // The coroutine's 0.4 s wait equals the longest possible drop, so the lid moves only
            // after every ingredient can have landed.
            StartCoroutine(covenBoilingPan());
        });
    }
    IEnumerator covenBoilingPan()
    {
        yield return new WaitForSeconds(0.4f);
        // Shared by both scale chains started below, so only the first chain to finish calls
        // startGame.
        bool isGameStarted = false;
        SoundManager.instance.actionSound(1f);
        LeanTween.move(boilingPanAndLid[1], positionObjects[2].transform.position, 0.3f).setOnComplete(() =>
        {
            SoundManager.instance.actionSound(1f);
            LeanTween.move(boilingPanAndLid[1], positionObjects[0].transform.position, 0.1f).setOnComplete(() =>
            {
                for (int i = 0; i < thingsToDrop.Length; i++)
                {
                    thingsToDrop[i].SetActive(false);
                    LeanTween.move(thingsToDrop[i], positionObjects[3].transform.position, 0.1f);
                }
                for (int i = 0; i < boilingPanAndLid.Length; i++)
                {
                    SoundManager.instance.popDownDialogueSound(1f);
                    // Runs once for the pan and once for the lid, so every callback below runs
                    // twice. Once the lid is parented to the pan, the pulses act on the pan and
                    // carry the lid along as its child.
                    LeanTween.scale(boilingPanAndLid[i], new Vector3(4f, 4f, 4f), 0.3f).setOnComplete(() =>
                    {
                        SoundManager.instance.popDownDialogueSound(1f);
                        boilingPanAndLid[1].transform.SetParent(boilingPanAndLid[0].transform);
                        // All these lambdas share the loop's single i, which holds the array
                        // length once the loop has finished, so it is set back to 0 before
                        // indexing the pan.
                        i = 0;
                        LeanTween.scale(boilingPanAndLid[i], new Vector3(3f, 3f, 3f), 0.3f).setOnComplete(() =>
                        {
                           i = 0;
                           LeanTween.scale(boilingPanAndLid[i], new Vector3(5f, 5f, 5f), 0.3f).setOnComplete(() =>
                           {
                               SoundManager.instance.popDownDialogueSound(1f);
                               i = 0;
                               LeanTween.scale(boilingPanAndLid[i], new Vector3(3f, 3f, 3f), 0.3f).setOnComplete(() =>
                               {
                                   i = 0;
                                   LeanTween.move(boilingPanAndLid[i], positionObjects[4].transform.position, 0.3f).setOnComplete(() =>
                                   {
                                       gameObject.SetActive(false);
                                       if (isGameStarted == false)
                                       {
                                           isGameStarted = true;
                                           GameManager.instance.startGame();
                                       }
                                   });
                               });
                           });
                        });
                    });
                }
            });
        });
    }
}
