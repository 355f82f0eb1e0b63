/*
 * Moves this object around the first three positions in an endless loop, each move starting the
 * next from its completion callback. The counter goes 1, 2, 0, 1 and so on, so the first move
 * heads to positions[1].
 */
using UnityEngine;

public class Ducks : MonoBehaviour {

	public GameObject[] positions;
	public int counter;
	public float speed;
	// Use this for initialization
	void Start () {
		startAnimation();
	}
	
	public void startAnimation(){
		counter++;
		if(counter>2){
			counter=0;
		}
		LeanTween.move(gameObject,positions[counter].transform.position,speed).setOnComplete(startAnimation);
	}
}
