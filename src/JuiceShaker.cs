/*
 * Runs a juice station that takes grapes, an orange or strawberries from the player's hands, hides
 * the fruit object and plays a fill animation. In that animation, the fruits image drains while a
 * juice layer inside the glass rises. When makeJuice finishes, juiceIsReady shows a full glass and
 * a tick, switches off the drops, and gives the item the juice-glass sprite and the cooked flag,
 * which lets assignObjToPlayer hand it back. The item's tag (0 grapes, 1 orange, 2 strawberry)
 * indexes fruitsImages, juiceLayerForMakeJuice, glassWithJuice and the drops emitters, so all four
 * need entries in that order.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class JuiceShaker : Machine
{
    public GameObject fruits;
    public GameObject glass;
    public Sprite glassImage;
    public Sprite[] fruitsImages;
    public Sprite[] glassWithJuice;
    public Sprite[] juiceLayerForMakeJuice;
    public Sprite tick;
    public ParticleSystem[] drops;
    /// <summary>
    /// One emission module per drops particle system, built in Start and indexed by the item's tag,
    /// so drops needs an entry for every tag in use.
    /// </summary>
    public ParticleSystem.EmissionModule[] pe;
    // Use this for initialization
    void Start()
    {
        pe = new ParticleSystem.EmissionModule[drops.Length];
        for (int i = 0; i < drops.Length; i++)
        {
            pe[i] = drops[i].emission;
            pe[i].enabled = false;
        }
    }
    public override void onReachedDestination()
    {
        if (itemOnMachine == null)
        {
            // Right-hand checks come first in one else-if chain. Fruit needs no cutting here;
            // isPlacedInJuicer alone keeps the same fruit from being juiced twice.
            if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Grapes>() != null && !Player.instance.objectInRightHand.GetComponent<Grapes>().isPlacedInJuicer)
            {
                if (isFree)
                {
                    Player.instance.objectInRightHand.tag = "0";
                    Player.instance.objectInRightHand.GetComponent<Grapes>().isPlacedInJuicer = true;
                    Player.instance.objectInRightHand.GetComponent<Grapes>().nameOfItem = "GJ";
                    rightItemOfPlayerAssignToJuicer();
                }
            }
            else if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Orange>() != null && !Player.instance.objectInRightHand.GetComponent<Orange>().isPlacedInJuicer)
            {
                if (isFree)
                {
                    Player.instance.objectInRightHand.tag = "1";
                    Player.instance.objectInRightHand.GetComponent<Orange>().isPlacedInJuicer = true;
                    Player.instance.objectInRightHand.GetComponent<Orange>().nameOfItem = "OJ";
                    rightItemOfPlayerAssignToJuicer();
                }
            }
            else if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Strawbery>() != null && !Player.instance.objectInRightHand.GetComponent<Strawbery>().isPlacedInJuicer)
            {
                if (isFree)
                {
                    Player.instance.objectInRightHand.tag = "2";
                    Player.instance.objectInRightHand.GetComponent<Strawbery>().isPlacedInJuicer = true;
                    Player.instance.objectInRightHand.GetComponent<Strawbery>().nameOfItem = "SJ";
                    rightItemOfPlayerAssignToJuicer();
                }
            }
            else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Grapes>() != null && !Player.instance.objectInLeftHand.GetComponent<Grapes>().isPlacedInJuicer)
            {
                if (isFree)
                {
                    Player.instance.objectInLeftHand.tag = "0";
                    Player.instance.objectInLeftHand.GetComponent<Grapes>().isPlacedInJuicer = true;
                    Player.instance.objectInLeftHand.GetComponent<Grapes>().nameOfItem = "GJ";
                    leftItemOfPlayerAssignToJuicer();
                }
            }
            else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Orange>() != null && !Player.instance.objectInLeftHand.GetComponent<Orange>().isPlacedInJuicer)
            {
                if (isFree)
                {
                    Player.instance.objectInLeftHand.tag = "1";
                    Player.instance.objectInLeftHand.GetComponent<Orange>().isPlacedInJuicer = true;
                    Player.instance.objectInLeftHand.GetComponent<Orange>().nameOfItem = "OJ";
                    leftItemOfPlayerAssignToJuicer();
                }
            }
            else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Strawbery>() != null && !Player.instance.objectInLeftHand.GetComponent<Strawbery>().isPlacedInJuicer && isFree)
            {
                Player.instance.objectInLeftHand.tag = "2";
                Player.instance.objectInLeftHand.GetComponent<Strawbery>().isPlacedInJuicer = true;
                Player.instance.objectInLeftHand.GetComponent<Strawbery>().nameOfItem = "SJ";
                leftItemOfPlayerAssignToJuicer();
            }
        }
        else
        {
            assignObjToPlayer();
        }
    }
    public void rightItemOfPlayerAssignToJuicer()
    {
        isFree = false;
        itemOnMachine = Player.instance.objectInRightHand;
        Player.instance.isRightHandFree = true;
        Player.instance.objectInRightHand = null;
        itemOnMachine.SetActive(false);
        // isCooked is cleared on entry, so assignObjToPlayer refuses to return the item until
        // juiceIsReady sets it again.
        itemOnMachine.GetComponent<ShelfItem>().isCooked = false;
        itemOnMachine.transform.position = glass.transform.position;
        itemOnMachine.SetActive(false);
        startAnimationOfJuicer();
    }
    /// <summary>
    /// Same hand-off as the right-hand version, using the left hand's fields.
    /// </summary>
    public void leftItemOfPlayerAssignToJuicer()
    {
        isFree = false;
        itemOnMachine = Player.instance.objectInLeftHand;
        Player.instance.isLeftHandFree = true;
        Player.instance.objectInLeftHand = null;
        itemOnMachine.SetActive(false);
        itemOnMachine.GetComponent<ShelfItem>().isCooked = false;
        itemOnMachine.transform.position = glass.transform.position;
        itemOnMachine.SetActive(false);
        startAnimationOfJuicer();
    }
    /// <summary>
    /// isCooked is set only in juiceIsReady, so a visit while juicing leaves the item in place. A
    /// value of 1 from playerHandFree gives the left hand and 2 the right.
    /// </summary>
    public void assignObjToPlayer()
    {
        if (itemOnMachine.GetComponent<ShelfItem>().isCooked || itemOnMachine.GetComponent<ShelfItem>().isBurnt)
        {
            switch (Player.instance.playerHandFree())
            {
                case 1:
                    Player.instance.objectInLeftHand = itemOnMachine;
                    Player.instance.isLeftHandFree = false;
                    commonThing();
                    break;
                case 2:
                    Player.instance.objectInRightHand = itemOnMachine;
                    Player.instance.isRightHandFree = false;
                    commonThing();
                    break;
            }
        }
    }
    /// <summary>
    /// Reverses the set-up: the hidden item is shown again at its native size, and the fruits image
    /// and glass go back to their empty state for the next fruit. There is no burn countdown to
    /// stop here.
    /// </summary>
    public void commonThing()
    {
        itemOnMachine.transform.SetParent(Player.instance.transform);
        Player.instance.changeIdleAnimationOfPlayer();
        itemOnMachine.SetActive(true);
        itemOnMachine.GetComponent<Image>().SetNativeSize();
        isFree = true;
        itemOnMachine = null;
        fruits.SetActive(false);
        glass.GetComponent<Image>().sprite = glassImage;
    }
    //--------------------Animation and other Functions Of Juicer------------------------------
    public void startAnimationOfJuicer()
    {
        // The fruit image starts full and the juice layer gets the tag's sprite; makeJuice then
        // drains one into the other over GameConstants.juicerTime.
        itemOnMachine.transform.SetParent(this.transform);
        Player.instance.changeIdleAnimationOfPlayer();
        fruits.GetComponent<Image>().sprite = fruitsImages[int.Parse(itemOnMachine.tag)];
        glass.transform.GetChild(0).GetComponent<Image>().sprite = juiceLayerForMakeJuice[int.Parse(itemOnMachine.tag)];
        fruits.GetComponent<Image>().fillAmount = 1;
        fruits.SetActive(true);
        StartCoroutine(makeJuice(GameConstants.juicerTime));
    }
    /// <summary>
    /// Stops the drops for this fruit and shows the full-glass sprite on the glass and the tick in
    /// place of the fruit. The juice layer is emptied because the glass sprite now shows the juice.
    /// The item gets the same glass sprite and isCooked.
    /// </summary>
    public void juiceIsReady()
    {
        pe[int.Parse(itemOnMachine.tag)].enabled = false;
        glass.GetComponent<Image>().sprite = glassWithJuice[int.Parse(itemOnMachine.tag)];
        fruits.GetComponent<Image>().sprite = tick;
        fruits.GetComponent<Image>().fillAmount = 1;
        glass.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        itemOnMachine.GetComponent<Image>().sprite = glassWithJuice[int.Parse(itemOnMachine.tag)];
        itemOnMachine.GetComponent<Image>().SetNativeSize();
        itemOnMachine.GetComponent<ShelfItem>().isCooked = true;
    }
    /// <summary>
    /// The fruit fill is remaining/total and the glass layer gets 1 minus that, stepping every 0.1
    /// seconds. With 2 seconds, the first tick gives 1.9/2 = 0.95 fruit and 0.05 juice. The sound
    /// and drops start before the loop, and juiceIsReady runs once the loop exits.
    /// </summary>
    IEnumerator makeJuice(float timing)
    {
        SoundManager.instance.grinderSound(1f);
        pe[int.Parse(itemOnMachine.tag)].enabled = true;
        float ratioOfFillAmount = 0;
        float time = timing;
        float increasingRatio = 0;
        while (true)
        {
            timing -= 0.1f;
            ratioOfFillAmount = timing / time;
            fruits.GetComponent<Image>().fillAmount = ratioOfFillAmount;
            increasingRatio = 1 - ratioOfFillAmount;
            glass.transform.GetChild(0).GetComponent<Image>().fillAmount = increasingRatio;
            if (timing <= 0)
            {
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
        juiceIsReady();
    }
}
