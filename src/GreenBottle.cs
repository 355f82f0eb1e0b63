/*
 * Shelf item whose door slides open with a sound before Shelf clones it, then closes afterwards,
 * moving doors[1] between doorsPositions[0] and [1].
 */
using UnityEngine;

public class GreenBottle : ShelfItem
{
    public GameObject[] doors, doorsPositions;

    public override void doNecessaryThingsBeforeMakeClone()
    {
        SoundManager.instance.doorOpenSound(1f);
        LeanTween.move(doors[1], doorsPositions[0].transform.position, 0.3f);
    }
    public override void doNecessaryThingsOnMakeClone()
    {
        SoundManager.instance.doorCloseSound(1f);
        LeanTween.move(doors[1], doorsPositions[1].transform.position, 0.3f);
    }
}
