/*
 * checkIfAnyCupHasMixture calls placeItemOnPlaceHolder only on the first cup whose isFree is
 * false; any others wait for a later call.
 */
using UnityEngine;
public class CupCakeMixtureManager : MonoBehaviour {
	public CupCakeMixture[] cupCakeMixture;
	public void checkIfAnyCupHasMixture()
	{
		for (int i = 0; i < cupCakeMixture.Length; i++) {
			if (!cupCakeMixture [i].isFree) {
				cupCakeMixture[i].placeItemOnPlaceHolder();
				break;
			}
		}
	}

	void Start () {
	}

	void Update () {
	}
}
