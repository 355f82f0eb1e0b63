/*
 * Exposes the scene's Kitchup components as a public array; its Start and Update do nothing.
 */
using UnityEngine;

public class KitchupManager : MonoBehaviour
{
    public Kitchup[] kitchup;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
