/*
 * Runs a round of the driving game. It picks ten enemy cars and places them ahead on random lanes.
 * Each frame it moves them down and recycles any that fall ten units below the camera to a point
 * farther ahead. It also raises the score at random, speeds all cars up past each hundred, and
 * handles game over, pause, resume and scene loads. The static instanse is how other scripts reach
 * it, and isGameOver, set on a crash and on pause, freezes this Update, MainScript and DragCar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class EnemyCarMnager : MonoBehaviour 
{

	public int distanseInY;

	public float[] ValsInX;
	public List<EnemyCar> EnemyCars;
	/// <summary>
	/// Holds the ten chosen cars; carTransforms needs at least as many slots, since Start fills it
	/// index by index from this list.
	/// </summary>
	public List<EnemyCar> RandomeEnemyCars;
	public Transform camTran;
	public Transform[] carTransforms;

	private float Ycam;

	public bool isGameOver;

	public static EnemyCarMnager instanse;

	public TextMesh GameoverTxt;

	public int dedicatedTrack;
	public int dedicatedTrack1;

	private int Track1;
	private int Track2;
	private int Track3;
	private int Track4;
	private int Track5;

	public int coine;
	/// <summary>
	/// Best score: loaded from the PlayerPrefs key "coine" in Start, raised in CallOnGameOver and
	/// written back in OnDisable.
	/// </summary>
	public int Hcoine;
	public int ranCoine;

	public Transform CoineParent;
	bool isfirstcoine;
	public AudioSource Audiosource;
	public AudioSource tapAudioSource;
	public AudioSource policeAudioSource;
	public AudioClip Police;
	public AudioClip hit;
	public AudioClip Coine;
	public TextMesh txtCoine;
	public ParticleSystem blastParticle;

	public Transform GameOverScreenPrent;
	public Transform PuaseScreen;

	public GameObject pusaeButton;

	public TextMesh HScore;
	public TextMesh CScore;

	public float incressSpeed;

	public GameObject colliderCarDrag;
	public GameObject textSwipe;

	public ParticleSystem HighScoreParticle;

	/// <summary>
	/// Y for the next placed car; it only grows, so each placed car goes farther ahead than the one
	/// before.
	/// </summary>
	public float currntYDistansAfterPlash=15;

	public Transform Car;
	public float speed=0.05f;
	// Use this for initialization
	void Start () {

		// Set before anything else, because the other scripts reach this manager through instanse.
		instanse = this;
		RandomeCarList ();
		FirstTimeCarPositionManage();


		for (int i = 0; i < RandomeEnemyCars.Count; i++) {


			carTransforms [i] = RandomeEnemyCars [i].Car.transform;

		}

		dedicatedTrack = Random.Range (0, 5);
		dedicatedTrack1 = Random.Range (0, 5);

		if(PlayerPrefs.HasKey("coine"))
		{
		    Hcoine = PlayerPrefs.GetInt("coine");
			txtCoine.text = (0).ToString ();
		}
		else
		{
			PlayerPrefs.SetInt("coine",0);
		}

		colliderCarDrag.GetComponent<Collider> ().enabled = true;
	}

	// Update is called once per frame
	void Update () 
	{
		if(isGameOver)
		{
			return;
		}
		Swipe2 ();
		Ycam = camTran.position.y -10;

		for(int i=0;i< RandomeEnemyCars.Count;i++)
		{
			// Each car moves by its own speed once per frame, not scaled by frame time.
			carTransforms [i].position += new Vector3 (0,-RandomeEnemyCars[i].speed,0);

			// Ycam is ten units below the camera, so a car is recycled once it is that far behind.
			if(carTransforms[i].position.y <= Ycam )
			{
				RepositionCar (RandomeEnemyCars[i]);
                
			}
		}


		CoineIncress();



		// Each band holds one value: coine 101 triggers a speed-up and is bumped to 102, which
		// leaves the band so the speed-up does not repeat next frame.
		if(coine > 100 && coine < 102)
		{
			IncreaseAllCarSpeed ();
			coine++;
		}
		else if(coine > 200 && coine < 202)
		{
			IncreaseAllCarSpeed ();
			coine++;
		}
		else if(coine > 300 && coine < 302)
		{
			IncreaseAllCarSpeed ();
			coine++;
		}
		else if(coine > 400 && coine < 402)
		{
			IncreaseAllCarSpeed ();
			coine++;
		}
		else if(coine > 500 && coine < 502)
		{
			IncreaseAllCarSpeed ();
			coine++;
		}
		else if(coine > 600 && coine < 602)
		{
			IncreaseAllCarSpeed ();
			coine++;
		}
		else if(coine > 700 && coine < 702)
		{
			IncreaseAllCarSpeed ();
			coine++;
		}
		else if(coine > 800 && coine < 802)
		{
			IncreaseAllCarSpeed ();
			coine++;

		}
        
	}
    
	void IncreaseAllCarSpeed()
	{
		for(int i=0;i< RandomeEnemyCars.Count;i++)
		{
			RandomeEnemyCars[i].speed += incressSpeed;
		}

	}
	public void Swipe2()
	{
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				// Uses the finger's movement since the last frame; with speed 0.05 a 20-pixel move
				// shifts the car one unit before x is clamped to [-2, 2].
				Vector2 touchPos = Input.GetTouch(0).deltaPosition;
				Car.Translate(touchPos.x * speed , 0 ,0);
				Car.transform.position = new Vector3(Mathf.Clamp(Car.position.x , -2f , 2f), Car.position.y, Car.position.z);
			}
		}
	}
	void OnDisable()
	{
		Debug.Log ("Set Coine");
		PlayerPrefs.SetInt("coine",Hcoine);
	}

	public void FirstTimeCarPositionManage()
	{


		for(int i=0;i< RandomeEnemyCars.Count;i++)
		{
			RandomeEnemyCars[i].Car.SetActive (true);
			RandomeEnemyCars [i].Car.transform.localPosition = new Vector3 (ValsInX[GetRandomeTrack()] , currntYDistansAfterPlash, 0);
			// Integer Random.Range excludes its max, so gaps here are 4 to 7 units and in
			// RepositionCar 5 to 9.
			currntYDistansAfterPlash += Random.Range(4,8);
		}
	}




	int randomeTrack;
	public int GetRandomeTrack()
	{
		// Lane index 0 to 4, so ValsInX needs at least five entries.
		randomeTrack = Random.Range (0, 5);
		return randomeTrack;
	}

	void CoineReposition()
	{
	}
	void RepositionCar(EnemyCar Ecar)
	{
		Ecar.Car.SetActive (true);

		// here we set Random Track Number Not Predefine
		Ecar.TrackNumber = GetRandomeTrack ();
		Ecar.Car.transform.localPosition = new Vector3 (ValsInX[GetRandomeTrack()] , currntYDistansAfterPlash, 0);
		currntYDistansAfterPlash += Random.Range(5,10);
	}

	int initCarNumber;
	int currntRandomeCar;
	public void RandomeCarList()
	{
		do 
		{
			// Draws without replacement: each pick is removed from EnemyCars, so the ten cars are
			// distinct, and EnemyCars needs at least ten entries.
			currntRandomeCar = Random.Range (0, EnemyCars.Count);
			RandomeEnemyCars.Add (EnemyCars [currntRandomeCar]);
			EnemyCars.RemoveAt (currntRandomeCar);
			initCarNumber++;

		} while(initCarNumber<10);
	}

	public void CallOnGameOver()
	{
		isGameOver = true;

		textSwipe.SetActive (false);
		colliderCarDrag.GetComponent<Collider> ().enabled = false;
		pusaeButton.SetActive (false);
		blastParticle.Play ();
		// A tie goes to the else branch and counts as a new best, leaving coine equal to Hcoine so
		// GameOverScreenAnimation plays the high score particle.
		if (coine < Hcoine) {
			CScore.text = "" + coine;
			HScore.text = "" + Hcoine;
		} else {
			Debug.Log ("New");
			CScore.text = "" + coine;
			HScore.text = "" + coine;
			Hcoine = coine;
		}

		Audiosource.clip = hit;
		Audiosource.Play ();
		// Invoke calls the method by name after one second, so renaming GameOverScreenAnimation
		// breaks this call.
		Invoke ("GameOverScreenAnimation",1f);
	}

	void GameOverScreenAnimation()
	{
		if(coine == Hcoine)
		{
			HighScoreParticle.Play ();
		}
		GameOverScreenPrent.gameObject.SetActive (true);
		GameOverScreenPrent.DOPunchScale(new Vector3(0.1f,0.1f,0.1f),1,10,1);
	}

	public void RestertGame()
	{
		PlayTapSound ();
		GUAdManager.instance.ShowInterstitial ();
		StartCoroutine (LoadLevel(SceneManager.GetActiveScene().buildIndex));
	}
	public void GoToHome()
	{
		PlayTapSound ();
		StartCoroutine (LoadLevel (1));
	}
		
	public void PlayCoineSound()
	{
		Audiosource.clip = Coine;
		Audiosource.Play ();
	}

	public void CoineIncress()
	{
		if(Random.Range(0,10)== 5)
		{
			coine++;
			txtCoine.text =coine.ToString ();
		}
	}

	public void PlayTapSound()
	{
		tapAudioSource.Play ();
	}
	/// <summary>
	/// Waits one second, then loads the scene with the given build index.
	/// </summary>
	IEnumerator LoadLevel(int level)
	{
		yield return new WaitForSeconds (1);
		SceneManager.LoadScene (level);
	}

	public void PauseGame()
	{
		PlayTapSound ();
		GUAdManager.instance.ShowInterstitial ();

		// GameObject.Find needs an active object named CarSound in the scene.
		GameObject carSound = GameObject.Find ("CarSound");

		carSound.GetComponent <AudioSource> ().Pause ();



		PuaseScreen.gameObject.SetActive (true);
		PuaseScreen.DOPunchScale(new Vector3(0.1f,0.1f,0.1f),1,10,1);
		// Pause reuses isGameOver to stop all per-frame game logic; ButtonResume clears it again.
		isGameOver = true;
	}
	public void ButtonResume()
	{
		PlayTapSound ();
		GameObject carSound = GameObject.Find ("CarSound");

		carSound.GetComponent <AudioSource> ().Play ();
		PuaseScreen.gameObject.SetActive (false);
		isGameOver = false;
	}
}
