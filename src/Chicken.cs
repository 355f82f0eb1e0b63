/*
 * Chicken shelf item that only adds preparation-state flags.
 */
using UnityEngine;

public class Chicken : ShelfItem
{
    public bool isChickenCutted;
    public bool isRoastedChicken;
    public bool isBBQChicken;
    public bool isChickenInOven;
}
