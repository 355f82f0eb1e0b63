/*
 * Bread shelf item that only adds preparation-state flags.
 */
using UnityEngine;

public class Bread : ShelfItem
{
    public bool isBreadCutted;
    public bool isNuttelaBread;
    public bool isGrilledBread;

}
