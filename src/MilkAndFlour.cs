/*
 * Shelf item adding preparation flags and a CupCakeMixture reference.
 */
using UnityEngine;

public class MilkAndFlour : ShelfItem
{
    public bool isMixtured;
    public bool isKitchupPlaced;
    public bool isInMixtureBowl;
    public bool isInOven;
    public CupCakeMixture cupCakeMixture;
}
