/*
 * Base for shelf ingredients: shared state flags, a name, and empty hooks that Shelf calls before
 * and after cloning.
 */
using UnityEngine;

public class ShelfItem : MonoBehaviour
{
    public bool isCooked;
    public bool isBurnt;
    public bool isLocked;
    public string nameOfItem;
    public virtual void doNecessaryThingsBeforeMakeClone()
    {  
    }
    public virtual void doNecessaryThingsOnMakeClone()
    {

    }
    
}
