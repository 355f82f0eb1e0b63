/*
 * Exposes the scene's Grill components as a public array; its Start and Update do nothing.
 */
using UnityEngine;

public class GrillManager : MonoBehaviour
{
    public Grill[] grill;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
