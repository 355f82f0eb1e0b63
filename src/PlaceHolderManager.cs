/*
 * Places items onto cupcake and sauce holders and reports which sauce holder is free. Cupcake
 * items go to the first free holder in array order. Sauce items go to the holder the caller names,
 * which GameManager.freeSpaceForSauce can supply from emptySpaceForSaucePlaced.
 */
using UnityEngine;

public class PlaceHolderManager : MonoBehaviour
{
    public PlaceHoldersForCupCake[] placeHoldersForCupCakes;
    public PlaceHoldersForSauces[] placeHolderForSauces;
    public static PlaceHolderManager instance;
    private void Awake()
    {
        if(instance== null)
        {
            instance = this;
        }
    }
    /// <summary>
    /// If every holder is taken, the item is not placed anywhere.
    /// </summary>
    public void placeItemOnPlaceHoldersForCupCake(GameObject item)
    {
        for (int i=0;i< placeHoldersForCupCakes.Length; i++)
        {
            if (placeHoldersForCupCakes[i].isFree)
            {
                placeHoldersForCupCakes[i].placeItemOnPosition(item);
                break;
            }
        }
    }
    public void placeItemOnPlaceHoldersforSauces(GameObject item,int number,int sauceNumber)
    {
        placeHolderForSauces[number].placeItemOnPosition(item,sauceNumber);
    }
    /// <summary>
    /// Checks only the first two holders, returning 2 when neither is free.
    /// </summary>
    public int emptySpaceForSaucePlaced()
    {
        if (placeHolderForSauces[0].isFree)
        {
            return 0;
        }else if (placeHolderForSauces[1].isFree)
        {
            return 1;
        }
        else
        {
            return 2;
        }
    }
    /// <summary>
    /// Hands the check to GameManager, which forwards it to cupCakeMixtureManager.
    /// </summary>
    public void checkIfAnyCupHasMixture()
    {
        GameManager.instance.checkIfAnyCupHasMixture();
    }
}
