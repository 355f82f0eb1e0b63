/*
 * Base for clickable stations: a pointer click raises the static onMachineClicked event with the
 * station and its destinitionIndex, and subclasses override onReachedDestination.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Machine : MonoBehaviour, IPointerClickHandler
{
    public bool isLocked;
    public GameObject itemOnMachine;
    public delegate void MachineEvent(GameObject instance, int destinition);
    public static event MachineEvent onMachineClicked;
    public GameObject clock;
    public Sprite[] clockCirculerImages;
    public Animation clockAnimation;
    public int destinitionIndex;
    public bool isFree = true;

    public void OnPointerClick(PointerEventData eventData)
    {
        // Without subscribers the event is null, so it is only raised when someone listens.
        if (onMachineClicked != null)
            onMachineClicked(this.gameObject, destinitionIndex);
    }

    //implementated in different classes
    public virtual void onReachedDestination()
    {

    }
}
