/*
 * Noodles shelf item that only adds a placement flag.
 */
using UnityEngine;

public class Noodles : ShelfItem
{
    public bool isPlacedOnPan;

}
