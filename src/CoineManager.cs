/*
 * Counts a collected coin when this trigger touches an object named "coin", then hides that coin.
 */
using UnityEngine;

public class CoineManager : MonoBehaviour {


	// use this for initialization
	void Start () 
	{
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.name.Equals("coin"))
		{
			Debug.Log ("col : " + other.name);
			// Adds to the shared score in EnemyCarMnager, which also raises its own score at
			// random each frame.
			EnemyCarMnager.instanse.coine++;
			EnemyCarMnager.instanse.txtCoine.text = EnemyCarMnager.instanse.coine.ToString ();
			// Deactivating the coin stops it from being counted again.
			other.gameObject.SetActive (false);
		}

	}


}
