/*
 * Exposes the scene's ServingPlate components as a public array; its Start and Update do nothing.
 */
using UnityEngine;

public class ServingPlateManager : MonoBehaviour
{
    public ServingPlate[] servingPlate;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
