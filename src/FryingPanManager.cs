/*
 * Holds the inspector-set FryingPan references; Start and Update do nothing.
 */
using UnityEngine;

public class FryingPanManager : MonoBehaviour {
public FryingPan[] fryingPan;


	void  Start () {
	}

	void Update () {
	}
}
