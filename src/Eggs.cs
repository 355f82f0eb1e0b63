/*
 * Eggs shelf item that only adds a frying-state flag.
 */
using UnityEngine;

public class Eggs : ShelfItem
{
    public bool isEggsFrying;
}
