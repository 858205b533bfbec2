/*
 * Runs the home menu: the sound toggle, the slide-in level select screen and the Escape key.
 * Sound, CurrntLevel and isFirstTime are static, so they outlive scene loads and are read by
 * InitSceneScript in the game scene. The sound setting is kept in PlayerPrefs under "Sound" and
 * applied by muting or unmuting every source in AudioSources. currntScreenNumber tracks which
 * screen is shown, 0 for the menu and 1 for level select, so Escape either quits or slides level
 * select back out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
public class HomeScreenScript : MonoBehaviour
{

    public int currntScreenNumber=0;
    public AudioSource TapAudioSource;

    public static int CurrntLevel;
    public static int Sound;
    public GameObject BtnSound;

    public Sprite SoundOff;
    public Sprite SoundOn;

    public static HomeScreenScript instanse;
    public GameObject playButton;
    public GameObject levelscreen;
    public GameObject Title;
    public Transform Level1;
    public Transform Level2;
    public Camera camMain;
	public AudioSource[] AudioSources;
   /// <summary>
   /// Set true by InitSceneScript after the first countdown, so ClickPlay shows an interstitial
   /// only once a game has been played this session.
   /// </summary>
   public static bool isFirstTime;
    // Use this for initialization
    void Start()
    {

		GUAdManager.instance.ShowBannerAds ();
        // On first launch, sound defaults to on and is saved.
        if (PlayerPrefs.HasKey("Sound"))
        {
            Sound = PlayerPrefs.GetInt("Sound");
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 1);
            Sound = 1;
        }

        if (Sound == 0)
        {
            BtnSound.GetComponent<SpriteRenderer>().sprite = SoundOff;
			AudioOnOff (false);
        }
        else
        {
            BtnSound.GetComponent<SpriteRenderer>().sprite = SoundOn;
			AudioOnOff (true);
        }

        if (PlayerPrefs.HasKey("coine"))
        {
            Debug.Log("Coine : " + PlayerPrefs.GetInt("coine"));
        }
    }

    void Update()

    {
        // GetKeyDown is true only on the frame the key goes down, so a held key acts once.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape quits from the menu but only closes level select from screen 1.
            if(currntScreenNumber == 0)
            {
                Application.Quit();
            }
            else if(currntScreenNumber == 1)
            {
                StartCoroutine(LevelScreenAnimationOff());
            }
        }
    }



    public void ClickPlay()
    {
        Debug.Log("Click Play");
        if(isFirstTime)
        {
            GUAdManager.instance.ShowInterstitial();
        }
        playTapSound();
        currntScreenNumber = 1;
        StartCoroutine(LevelScreenAnimation());
    }

    public void SoundOnOff()
    {
        Debug.Log("Click On Sound");
        // The tap sound plays before muting, and is not played when turning sound on.
        if (Sound == 1)
        {
            playTapSound();
            BtnSound.GetComponent<SpriteRenderer>().sprite = SoundOff;
            Sound = 0;
			AudioOnOff(false);
        }
        else
        {
            BtnSound.GetComponent<SpriteRenderer>().sprite = SoundOn;
            Sound = 1;
			AudioOnOff (true);
        }
        PlayerPrefs.SetInt("Sound", Sound);
    }

    public void BtnBack()
    {
        Debug.Log("Hide LEvel");
        playTapSound();
        StartCoroutine(LevelScreenAnimationOff());
    }
    public void LevelClick(int LevelNumber)
    {
        Debug.Log("Level Number : " + LevelNumber);
        playTapSound();
        // Read by InitSceneScript, which swaps the map sprites when it is 2.
        CurrntLevel = LevelNumber;
        // Build index 2 is the game scene.
        Application.LoadLevel(2);
    }



    IEnumerator LevelScreenAnimation()
    {
        playButton.SetActive(false);
        Title.SetActive(false);
        BtnSound.SetActive(false);
        levelscreen.SetActive(true);
        // Level2 starts its slide 0.5 seconds after Level1, staggering the two panels.
        Level1.DOMoveX(0.0f, 0.8f);
        yield return new WaitForSeconds(0.5f);
        Level2.DOMoveX(0.0f, 0.8f);
    }


    IEnumerator LevelScreenAnimationOff()
    {
        Level1.DOMoveX(8.0f, 0.8f);
        yield return new WaitForSeconds(0.5f);
        Level2.DOMoveX(8.0f, 0.8f);
        // Waits for Level2's 0.8-second slide to finish before restoring the menu, 1.3 seconds in
        // all, and only then resets currntScreenNumber.
        yield return new WaitForSeconds(0.8f);
        Title.SetActive(true);
        playButton.SetActive(true);
        BtnSound.SetActive(true);
        levelscreen.SetActive(false);
        currntScreenNumber = 0;

    }


    public void playTapSound()
    {
        TapAudioSource.Play();
    }

	public void AudioOnOff(bool isOn)
	{
		if (isOn) 
		{
			for(int i=0;i<AudioSources.Length;i++)
			{
				AudioSources [i].mute = false;
			}
		} else 
		{
			for(int i=0;i<AudioSources.Length;i++)
			{
				AudioSources [i].mute =true;
			}
		}
	}
}
