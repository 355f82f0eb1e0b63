/*
 * Potato shelf item that only adds preparation-state flags.
 */
using UnityEngine;

public class Potata : ShelfItem
{
    public bool isPotatoCutted;
    public bool isKetchupPotato;
    public bool isFryingPotato;
}
