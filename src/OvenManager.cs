/*
 * Exposes the scene's Oven components as a public array; its Start and Update do nothing.
 */
using UnityEngine;

public class OvenManager : MonoBehaviour
{
    public Oven[] oven;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
