/*
 * Holds the inspector-set Cutter references; Start and Update do nothing.
 */
using UnityEngine;

public class CutterManager : MonoBehaviour
{
		public Cutter[] cutter;

		void Start ()
		{
	
		}

		void Update ()
		{

		}

}
