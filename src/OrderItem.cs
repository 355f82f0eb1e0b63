/*
 * Holds the item name an order icon shows; this field hides the inherited Object.name.
 */
using UnityEngine;

public class OrderItem : MonoBehaviour
{
    public string name;
}
