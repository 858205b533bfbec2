using UnityEngine;

public class EnemyCollitionDetection : MonoBehaviour {

	/// <summary>
	/// The player is identified by its object name, so renaming MainCar stops collisions from
	/// ending the game.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.name.Equals("MainCar"))
		{

			Debug.Log("Game Over");


			// The player collider is disabled first so no other enemy can trigger game over a
			// second time.
			other.gameObject.GetComponent <Collider> ().enabled = false;

			EnemyCarMnager.instanse.CallOnGameOver ();

			other.gameObject.GetComponent <SpriteRenderer>().enabled= false;
			other.transform.GetChild (1).gameObject.SetActive (false);
			gameObject.SetActive (false);
			GameObject carSound = GameObject.Find ("CarSound");
			if(carSound != null)
			{
				carSound.GetComponent <AudioSource> ().Stop ();
			}
		}
    }
 	
}
