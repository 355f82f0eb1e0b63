/*
 * Keeps a static reference to the first instance. On request it enables the parent button, then
 * repeatedly turns an Animator and particle effect on and off, each phase lasting delayInAnimation
 * seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GamePlayAd : MonoBehaviour {

	public int delayInAnimation;
	public ParticleSystem particles;
	public static GamePlayAd instance;

	// Use this for initialization
	void Awake () {
		if(instance==null){
			instance=this;
		}
	}

	/// <summary>
	/// Each call starts another loop, and nothing here stops a running one.
	/// </summary>
	public void playAdAnimation(){
		Debug.Log("Hello");
		transform.parent.gameObject.GetComponent<Button>().enabled=true;
		StartCoroutine(playAnimation());
	}
	
	IEnumerator playAnimation(){
		// WaitForSeconds uses scaled time, so this loop stalls while Time.timeScale is 0.
		yield return new WaitForSeconds(delayInAnimation);
		transform.GetComponent<Animator>().enabled=true;
		particles.gameObject.SetActive(true);
		yield return new WaitForSeconds(delayInAnimation);
		transform.GetComponent<Animator>().enabled=false;
		particles.gameObject.SetActive(false);
		StartCoroutine(playAnimation());
	}

	// Update is called once per frame
	void Update () {
	
	}
}
