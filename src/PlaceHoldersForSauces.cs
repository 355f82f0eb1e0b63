/*
 * Animates saucing on a holder spot, then lets the player take the item back. placeItemOnPosition
 * parks the item and tilts and moves the chosen sauce bottle over it; the end of that tween starts
 * changeOpacityOfImage. That coroutine pulses the bottle while crossfading the item into the
 * sauced preview on child 0. sauceAnimationCompleted copies the preview sprite to the item and
 * sends the bottle back. Only when that tween ends does makeItemPickable set canPick and the
 * item's sauced flag, after which onReachedDestination can hand the item to a free hand.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlaceHoldersForSauces : Machine {

    public GameObject[] sauces;
    public GameObject saucesPosition;
    public GameObject[] sauceOriginalPositions;
    public GameObject cupCakePlace;
    public Sprite[] itemImages;
    public int sauceNumber;
    /// <summary>
    /// False from placement until the bottle has returned, so pickup is refused during the
    /// animation; it is cleared again on pickup.
    /// </summary>
    public bool canPick;

    public void placeItemOnPosition(GameObject item, int number)
    {
        if (isFree)
        {
            sauceNumber = number;
            isFree = false;
            // MilkAndFlour items sit at cupCakePlace and other items at the holder itself; the
            // child 0 preview moves to the same spot so the crossfade lines up.
            if (item.GetComponent<MilkAndFlour>() != null)
            {
                item.transform.position = cupCakePlace.transform.position;
                transform.GetChild(0).position = cupCakePlace.transform.position;
            }
            else
            {
                item.transform.position = transform.position;
                transform.GetChild(0).position = transform.position;
            }
            itemOnMachine = item;
            itemOnMachine.SetActive(true);
            itemOnMachine.transform.SetParent(this.transform);
            // The item's digit tag indexes itemImages to choose the sauced preview sprite.
            transform.GetChild(0).GetComponent<Image>().sprite = itemImages[int.Parse(itemOnMachine.tag)];
            transform.GetChild(0).GetComponent<Image>().SetNativeSize();
            // The bottle stops receiving clicks while animating; makeItemPickable turns this back
            // on.
            sauces[sauceNumber].GetComponent<Image>().raycastTarget = false;
            LeanTween.rotateZ(sauces[sauceNumber], 140f, 0.3f);
            LeanTween.move(sauces[sauceNumber], saucesPosition.transform.position, 0.3f).setOnComplete(startAnimationOfSauce);
        }

    }

    public void startAnimationOfSauce()
    {
        transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 0);
        transform.GetChild(0).gameObject.SetActive(true);
        StartCoroutine(changeOpacityOfImage(GameConstants.sauceAnimationTime));
    }
    public override void onReachedDestination()
    {
        if (itemOnMachine != null && canPick)
        {
            int emptyHand = Player.instance.playerHandFree();
            if (emptyHand == 1)
            {
                Player.instance.objectInLeftHand = itemOnMachine;
                Player.instance.isLeftHandFree = false;

                commonThing();
            }
            else if (emptyHand == 2)
            {
                Player.instance.objectInRightHand = itemOnMachine;
                Player.instance.isRightHandFree = false;

                commonThing();
            }

        }
    }

    public void commonThing()
    {
        itemOnMachine.transform.SetParent(Player.instance.transform);
        Player.instance.changeIdleAnimationOfPlayer();

        isFree = true;
        itemOnMachine = null;
        canPick = false;
    }

    public void sauceAnimationCompleted()
    {
        // The item takes the preview's sprite at full opacity before the preview is hidden, so the
        // sauced look stays on the item.
        itemOnMachine.GetComponent<Image>().sprite = transform.GetChild(0).GetComponent<Image>().sprite;
        itemOnMachine.GetComponent<Image>().SetNativeSize();
        itemOnMachine.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        transform.GetChild(0).gameObject.SetActive(false);
        LeanTween.move(sauces[sauceNumber], sauceOriginalPositions[sauceNumber].transform.position, 0.3f);
        LeanTween.rotateZ(sauces[sauceNumber], 0, 0.3f).setOnComplete(makeItemPickable);
    }

    public void makeItemPickable()
    {
        canPick = true;
        sauces[sauceNumber].GetComponent<Image>().raycastTarget = true;
        // Only the first matching component gets its flag; Kitchup checks these flags to refuse
        // saucing the same item again.
        if (itemOnMachine.GetComponent<MilkAndFlour>() != null)
        {
            itemOnMachine.GetComponent<MilkAndFlour>().isKitchupPlaced = true;
        }
        else if (itemOnMachine.GetComponent<Bread>() != null)
        {
            itemOnMachine.GetComponent<Bread>().isNuttelaBread = true;
        }
        else if (itemOnMachine.GetComponent<Potata>() != null)
        {
            itemOnMachine.GetComponent<Potata>().isKetchupPotato = true;
        }
        else if (itemOnMachine.GetComponent<Bacon>() != null)
        {
            itemOnMachine.GetComponent<Bacon>().isMusturedPlaced = true;
        }
        
    }

    /// <summary>
    /// Each loop takes 0.4 s (two 0.2 s scale tweens) and lowers timing by 0.4. With a time of 2
    /// that is about 5 loops, the preview alpha rising 0.2, 0.4 up to 1 while the item's falls to
    /// 0. The sauce sound starts only when the sound source is idle.
    /// </summary>
    IEnumerator changeOpacityOfImage(float timing)
    {
        float time= timing;
        float newOpacityForDecrease = 0;
        float newOpacityForIncrease = 0;
        while (true)
        {
            if (!SoundManager.instance.soundSource.isPlaying)
            {
                SoundManager.instance.KitchupSound(1);
            }
            LeanTween.scale(sauces[sauceNumber], new Vector3(1.1f, 1.1f, 1.1f), 0.2f);
            yield return new WaitForSeconds(0.2f);
            LeanTween.scale(sauces[sauceNumber], Vector3.one, 0.2f);
            yield return new WaitForSeconds(0.2f);
            timing -= 0.4f;
            newOpacityForDecrease = timing / time;
            newOpacityForIncrease = 1 - newOpacityForDecrease;
            transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, newOpacityForIncrease);
            itemOnMachine.GetComponent<Image>().color = new Color(1, 1, 1, newOpacityForDecrease);
            if (timing <= 0)
            {
                sauceAnimationCompleted();
                break;
            }
        }
    }
}
