/*
 * Shelf item whose door slides open with a sound before Shelf clones it, then closes afterwards,
 * moving doors[0] between doorsPositions[1] and [0].
 */
using UnityEngine;

public class Grapes : ShelfItem
{
    public GameObject[] doors, doorsPositions;
    public bool isPlacedInJuicer;

    public override void doNecessaryThingsBeforeMakeClone()
    {
        SoundManager.instance.doorOpenSound(1f);
        LeanTween.move(doors[0], doorsPositions[1].transform.position, 0.3f);
    }
    public override void doNecessaryThingsOnMakeClone()
    {
        SoundManager.instance.doorCloseSound(1f);
        LeanTween.move(doors[0], doorsPositions[0].transform.position, 0.3f);
    }
}
