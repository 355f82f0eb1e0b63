/*
 * Fades this UI element's alpha to 1 over one second and back, repeating without end.
 */
using UnityEngine;

public class Glow : MonoBehaviour {

	// Use this for initialization
	void Start () {
		LeanTween.alpha(gameObject.GetComponent<RectTransform>(),1,1).setLoopPingPong();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
