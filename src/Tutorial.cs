/*
 * Shows a pointing hand over a target and animates it by swapping between two sprites every 0.2 s.
 * The timing comes from tweening dumy's scale to Vector3.one, and each completion starts the other
 * half of the swap. doOffTutorial cancels those tweens on dumy and hides the hand.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
    public Sprite[] handImages;
    public GameObject hand,dumy;
    public static Tutorial instance;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void setHandOnPosition(GameObject PositionObject)
    {
        hand.transform.position = PositionObject.transform.position;
        hand.SetActive(true);
        startAnimateHand1();
    }
    public void startAnimateHand1()
    {
        hand.GetComponent<Image>().sprite = handImages[0];
        LeanTween.scale(dumy, Vector3.one, 0.2f).setOnComplete(startAnimateHand2);

    }
    public void startAnimateHand2()
    {
        hand.GetComponent<Image>().sprite = handImages[1];
        LeanTween.scale(dumy, Vector3.one, 0.2f).setOnComplete(startAnimateHand1);
    }

    public void doOffTutorial()
    {
        LeanTween.cancel(dumy);
        hand.SetActive(false);
    }
}
