/*
 * Starts a game scene with a countdown and enables the game scripts only when it ends. It applies
 * the static sound setting and, for level 2, swaps every map sprite and child sprite to the dust
 * texture. The countdown shrinks textOne to zero three times, resetting its text and scale in
 * between. About five seconds after start it plays the car sound, shows the swipe hint on the
 * first game of the session, shows the pause button and enables EnemyCarMnager and MainScript,
 * which then start running.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class InitSceneScript : MonoBehaviour
{


	public EnemyCarMnager EnemyScript;
	public MainScript MainScript;
    public TextMesh textOne;
    Vector3 initTextScale;

    public Transform[] Maps;
    public Sprite DustMapTexture;

    public GameObject PuaseButton;
    public AudioSource carSource;
    public AudioClip CarSound;

    public GameObject textSwipe;
    public AudioSource tapAudioSource;
    public AudioSource Audiosource;
    public AudioSource policeAudioSource;
    // Use this for initialization
    void Start()
    {

        if(HomeScreenScript.Sound == 0)
        {
            AudioOff();
        }

        initTextScale = textOne.transform.localScale;

        // CurrntLevel is set by HomeScreenScript.LevelClick.
        if (HomeScreenScript.CurrntLevel == 2)
        {
            for (int i = 0; i < Maps.Length; i++)
            {
                Maps[i].GetComponent<SpriteRenderer>().sprite = DustMapTexture;

                // Every child of a map must have a SpriteRenderer, or GetComponent returns null
                // here.
                for (int j = 0; j < Maps[i].childCount; j++)
                {
                    Maps[i].GetChild(j).GetComponent<SpriteRenderer>().sprite = DustMapTexture;
                }

                
            }
        }



        
        StartCoroutine(InitMethod());


    }


    IEnumerator InitMethod()
    {
 
        // Timeline: 0.5 s, then three 1 s steps, then 1.5 s after "Go", about five seconds before
        // play starts.
        yield return new WaitForSeconds(0.5f);
        textOne.transform.DOScale(Vector3.zero, 1);
        yield return new WaitForSeconds(1);
        textOne.text = "2";
        textOne.transform.DOScale(Vector3.zero, 1);
        textOne.transform.localScale = initTextScale;

        yield return new WaitForSeconds(1);
        textOne.text = "1";
        textOne.transform.DOScale(Vector3.zero, 1);
        textOne.transform.localScale = initTextScale;

        yield return new WaitForSeconds(1);
        textOne.text = "Go";
        textOne.transform.DOScale(Vector3.zero, 1);
        textOne.transform.localScale = initTextScale;


        carSource.clip = CarSound;
        carSource.Play ();
        yield return new WaitForSeconds(1.5f);
        // isFirstTime is static, so the swipe hint shows only once per session.
        if(!HomeScreenScript.isFirstTime)
        {
            HomeScreenScript.isFirstTime = true;
            textSwipe.SetActive(true);
        }
        PuaseButton.SetActive (true);

		// EnemyScript is enabled here, so its Start, which sets EnemyCarMnager.instanse, runs only
		// once play begins.
		EnemyScript.enabled = true;
		MainScript.enabled = true;
    }

    public void AudioOff()
    {
        tapAudioSource.mute = true;
        Audiosource.mute = true;
        // Needs an active object named CarSound in the scene.
        GameObject carSound = GameObject.Find("CarSound");
        carSound.GetComponent<AudioSource>().mute = true;
        policeAudioSource.mute = true;
        carSource.mute = true;
    }

}
