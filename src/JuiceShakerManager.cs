/*
 * Exposes the scene's JuiceShaker components as a public array; its Start and Update do nothing.
 */
using UnityEngine;

public class JuiceShakerManager : MonoBehaviour
{
    public JuiceShaker[] juiceShaker;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
