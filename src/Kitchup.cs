/*
 * Handles a sauce dispenser station. It asks GameManager for a sauce slot, then checks the
 * player's right hand and then the left hand for an item this dispenser can sauce. The first match
 * is handed to GameManager along with the slot and a sauce index. The isKitchup, isNuttela and
 * isMustured flags decide which item kinds are accepted. At most one item moves per call, and the
 * right hand wins when both hands hold a qualifying item.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Kitchup : Machine {

    public bool isKitchup;
    public bool isNuttela;
    public bool isMustured;
    /// <summary>
    /// Slot value returned by GameManager.freeSpaceForSauce, kept in a field so placeItemOnPlace
    /// can pass it on after the hand has been emptied.
    /// </summary>
    public int placeNumber;
    /// <summary>
    /// Set per branch: 0 for Potata, 1 for Bacon, 2 for MilkAndFlour and Bread;
    /// PlaceHoldersForSauces uses this kind of number to index its sauces and
    /// sauceOriginalPositions arrays.
    /// </summary>
    public int sauceNumber;

    public override void onReachedDestination()
    {
        placeNumber = GameManager.instance.freeSpaceForSauce();
        // The branches below run only when the slot value is not 2; with a value of 2 the player
        // keeps both items and nothing changes.
        if (placeNumber != 2)
        {
            // Each branch needs this dispenser's flag for the sauce plus the item's preparation
            // state, and rejects items whose sauced flag is already set, so an item cannot be
            // sauced twice; MilkAndFlour and Bread must also be neither cooked nor burnt, while
            // Potata and Bacon must already be cooked.
            if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<MilkAndFlour>() != null &&
                Player.instance.objectInRightHand.GetComponent<MilkAndFlour>().isMixtured && !Player.instance.objectInRightHand.GetComponent<MilkAndFlour>().isKitchupPlaced 
                && isNuttela && !Player.instance.objectInRightHand.GetComponent<MilkAndFlour>().isCooked && !Player.instance.objectInRightHand.GetComponent<MilkAndFlour>().isBurnt)
            {
                // PlaceHoldersForSauces.placeItemOnPosition parses a tag like this with int.Parse
                // to index its itemImages, so it must remain a digit that fits that array.
                Player.instance.objectInRightHand.tag ="0";
                Player.instance.objectInRightHand.GetComponent<MilkAndFlour>().nameOfItem = "CCN";
                sauceNumber = 2;
                rightItemOfPlayerAssignToPlacer();
            }
            else if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Bread>() != null &&
                Player.instance.objectInRightHand.GetComponent<Bread>().isBreadCutted && !Player.instance.objectInRightHand.GetComponent<Bread>().isNuttelaBread
                && isNuttela && !Player.instance.objectInRightHand.GetComponent<Bread>().isCooked && !Player.instance.objectInRightHand.GetComponent<Bread>().isBurnt)
            {
                Player.instance.objectInRightHand.tag = "1";
                Player.instance.objectInRightHand.GetComponent<Bread>().nameOfItem = "SWN";
                sauceNumber = 2;
                rightItemOfPlayerAssignToPlacer();
            }
            else if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Potata>() != null &&
                Player.instance.objectInRightHand.GetComponent<Potata>().isCooked && !Player.instance.objectInRightHand.GetComponent<Potata>().isKetchupPotato && isKitchup)
            {
                Player.instance.objectInRightHand.tag = "2";
                Player.instance.objectInRightHand.GetComponent<Potata>().nameOfItem = "FWS";
                sauceNumber = 0;
                rightItemOfPlayerAssignToPlacer();
            }
            else if (Player.instance.objectInRightHand != null && Player.instance.objectInRightHand.GetComponent<Bacon>() != null &&
                Player.instance.objectInRightHand.GetComponent<Bacon>().isCooked && !Player.instance.objectInRightHand.GetComponent<Bacon>().isMusturedPlaced && isMustured)
            {
                Player.instance.objectInRightHand.tag = "3";
                Player.instance.objectInRightHand.GetComponent<Bacon>().nameOfItem = "BWS";
                sauceNumber = 1;
                rightItemOfPlayerAssignToPlacer();
            }
            else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<MilkAndFlour>() != null &&
            Player.instance.objectInLeftHand.GetComponent<MilkAndFlour>().isMixtured && !Player.instance.objectInLeftHand.GetComponent<MilkAndFlour>().isKitchupPlaced
            && isNuttela && !Player.instance.objectInLeftHand.GetComponent<MilkAndFlour>().isCooked && !Player.instance.objectInLeftHand.GetComponent<MilkAndFlour>().isBurnt)
            {
                Player.instance.objectInLeftHand.tag = "0";
                Player.instance.objectInLeftHand.GetComponent<MilkAndFlour>().nameOfItem = "CCN";
                sauceNumber = 2;
                leftItemOfPlayerAssignToPlacer();
            }
            else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Bread>() != null &&
                Player.instance.objectInLeftHand.GetComponent<Bread>().isBreadCutted && !Player.instance.objectInLeftHand.GetComponent<Bread>().isNuttelaBread
                && isNuttela && !Player.instance.objectInLeftHand.GetComponent<Bread>().isCooked && !Player.instance.objectInLeftHand.GetComponent<Bread>().isBurnt)
            {
                Player.instance.objectInLeftHand.tag = "1";
                Player.instance.objectInLeftHand.GetComponent<Bread>().nameOfItem = "SWN";
                sauceNumber = 2;
                leftItemOfPlayerAssignToPlacer();
            }
            else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Potata>() != null &&
                Player.instance.objectInLeftHand.GetComponent<Potata>().isCooked && !Player.instance.objectInLeftHand.GetComponent<Potata>().isKetchupPotato && isKitchup)
            {
                Player.instance.objectInLeftHand.tag = "2";
                Player.instance.objectInLeftHand.GetComponent<Potata>().nameOfItem = "FWS";
                sauceNumber = 0;
                leftItemOfPlayerAssignToPlacer();
            }
            else if (Player.instance.objectInLeftHand != null && Player.instance.objectInLeftHand.GetComponent<Bacon>() != null &&
                Player.instance.objectInLeftHand.GetComponent<Bacon>().isCooked && !Player.instance.objectInLeftHand.GetComponent<Bacon>().isMusturedPlaced && isMustured)
            {
                Player.instance.objectInLeftHand.tag = "3";
                Player.instance.objectInLeftHand.GetComponent<Bacon>().nameOfItem = "BWS";
                sauceNumber = 1;
                leftItemOfPlayerAssignToPlacer();
            }
        }
    }

    /// <summary>
    /// Moves ownership from the right hand to this station; itemOnMachine is captured before
    /// objectInRightHand is nulled, otherwise the reference would be lost.
    /// </summary>
    public void rightItemOfPlayerAssignToPlacer()
    {
        itemOnMachine = Player.instance.objectInRightHand;
        Player.instance.isRightHandFree = true;
        Player.instance.objectInRightHand = null;
        placeItemOnPlace();
    }

    /// <summary>
    /// Left-hand counterpart of rightItemOfPlayerAssignToPlacer, with the same order of steps.
    /// </summary>
    public void leftItemOfPlayerAssignToPlacer()
    {
        itemOnMachine = Player.instance.objectInLeftHand;
        Player.instance.isLeftHandFree = true;
        Player.instance.objectInLeftHand = null;
        placeItemOnPlace();
    }

    /// <summary>
    /// Refreshes the idle animation after the hand flags changed, then passes the item with the
    /// stored placeNumber and sauceNumber to GameManager; onReachedDestination must have set both
    /// fields first.
    /// </summary>
    public void placeItemOnPlace()
    {
        Player.instance.changeIdleAnimationOfPlayer();
        GameManager.instance.placeItemOnPlaceHolderIfSpaceAvailableForSauces(itemOnMachine, placeNumber, sauceNumber);
    }
}
