/*
 * Keeps the first instance as the shared instance during Start; playCoffeAnimations starts every
 * listed Coffee and then plays one pour sound at half volume.
 */
using UnityEngine;

public class CoffeeManager : MonoBehaviour {
public Coffee[] coffee;
public static CoffeeManager instance;
	// Use this for initialization
	void Start () {
		if (instance == null) {
			instance = this;
		}
	}
		
	public void playCoffeAnimations()
	{
		for (int i = 0; i < coffee.Length; i++) {
			coffee [i].callFromGameManager ();
		}
		SoundManager.instance.coffeePouringSound (0.5f);
	}

	void Update () {
	}
}
