/*
 * Holds the inspector-set BoilingPan references; Start and Update do nothing.
 */
using UnityEngine;

public class BoilingPanManager : MonoBehaviour
{
		public BoilingPan[] boilingPan;

		void  Start ()
		{
	
		}

		void Update ()
		{

		}


}
