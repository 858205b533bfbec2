/*
 * Waits one second, then loads build index 1, the home scene.
 */
using UnityEngine;
using System.Collections;

public class InitScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
        StartCoroutine(GoToPlay());

	}
	
    public IEnumerator GoToPlay()
    {
        yield return new WaitForSeconds(1);
        Application.LoadLevel(1);
    }
}
