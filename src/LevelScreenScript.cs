using UnityEngine;

public class LevelScreenScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

	}



    public void BtnBack()
    {
        // Reloads the currently loaded scene by index.
        Application.LoadLevel(Application.loadedLevel);
    }
}
