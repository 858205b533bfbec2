/*
 * Plays the clip each time this object's renderer becomes visible to a camera.
 */
using UnityEngine;

public class policeScript : MonoBehaviour {
    public AudioSource source;
    public AudioClip clip;
	// Use this for initialization
	void Start () {
	
	}
	void OnBecameVisible()
    {
        source.clip = clip;
        source.Play();  
    }
}
