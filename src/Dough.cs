/*
 * Dough shelf item that only adds preparation-state flags.
 */
using UnityEngine;

public class Dough : ShelfItem
{
    public bool isRoulled, isOnRoullingPan;
    public bool isInOven;

}
