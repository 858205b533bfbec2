// The game's scenes, built in code as Unity builds a scene it loads: the objects, their components and
// the public fields and Button events that the Inspector would set. Sprites and clips are blank, named
// placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public static class Scenes
{
	/// <summary>
	/// Keys are build indices; Program loads index 0 unless a number is given on the command line.
	/// </summary>
	public static void Register()
	{
		Engine.scenes[0] = Splash;
		Engine.scenes[1] = Home;
		Engine.scenes[2] = Race;
		Engine.scenes[3] = Tweens;
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y are relative to it; w and h set the
	/// scale, which Engine also uses as the object's box for trigger and visibility overlaps.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, Transform parent = null, float w = 1, float h = 1)
	{
		var o = new GameObject(name);
		o.transform.SetParent(parent);
		o.transform.localPosition = new Vector3(x, y, 0);
		o.transform.localScale = new Vector3(w, h, 1);
		return o;
	}

	static GameObject SpriteObj(string name, float x = 0, float y = 0, Transform parent = null, float w = 1, float h = 1)
	{
		var o = Obj(name, x, y, parent, w, h);
		o.AddComponent<SpriteRenderer>().sprite = Asset<Sprite>(name);
		return o;
	}

	/// <summary>
	/// The Collider is what lets Engine send mouse messages to the object; the UnityEvent gets call
	/// as its one listener.
	/// </summary>
	static GameObject ButtonObj(string name, float x, float y, UnityAction call, Transform parent = null)
	{
		var o = SpriteObj(name, x, y, parent);
		o.AddComponent<Collider>();
		var button = o.AddComponent<Button>();
		button.incrementScale = new Vector3(0.1f, 0.1f, 0);
		button.invoke = new UnityEvent();
		button.invoke.AddListener(call);
		return o;
	}

	static TextMesh Text(string name, string text, float x, float y, Transform parent = null)
	{
		var mesh = Obj(name, x, y, parent).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	static AudioSource Sound(string name) => Obj(name).AddComponent<AudioSource>();
	static T Asset<T>(string name) where T : Object, new() => new T { name = name };

	/// <summary>
	/// Children of the camera, such as the race buttons and the car, follow it, since a Transform's
	/// position adds its parent's.
	/// </summary>
	static Camera MainCamera()
	{
		var cam = Obj("Main Camera").AddComponent<Camera>();
		cam.transform.localPosition = new Vector3(0, 0, -10);
		return cam;
	}

	static void Splash()
	{
		MainCamera();
		// The ad unit ids are set after AddComponent yet still in time, because Engine sends Awake
		// in the next Frame, not when the component is added.
		var ads = Obj("AdManager").AddComponent<GUAdManager>();
		ads.bannerAdUnitId = "test-banner";
		ads.interstitialAdUnitId = "test-interstitial";
		Obj("Splash").AddComponent<InitScript>();
	}

	static void Home()
	{
		var cam = MainCamera();
		SpriteObj("Background").AddComponent<StrechImage>();
		var home = Obj("HomeScreen").AddComponent<HomeScreenScript>();
		home.camMain = cam;
		home.TapAudioSource = Sound("TapSound");
		home.AudioSources = new[] { home.TapAudioSource, Sound("Music") };
		home.SoundOn = Asset<Sprite>("SoundOn");
		home.SoundOff = Asset<Sprite>("SoundOff");
		home.Title = SpriteObj("Title", 0, 3);
		home.playButton = ButtonObj("PlayButton", 0, 0, home.ClickPlay);
		home.BtnSound = ButtonObj("SoundButton", 0, -2, home.SoundOnOff);
		// The level buttons sit under LevelScreen, which starts inactive, so they are hidden and
		// unclickable with it until it is activated.
		home.levelscreen = Obj("LevelScreen");
		home.levelscreen.AddComponent<LevelScreenScript>();
		var levels = home.levelscreen.transform;
		home.Level1 = ButtonObj("Level1", 8, 1, () => home.LevelClick(1), levels).transform;
		home.Level2 = ButtonObj("Level2", 8, -1, () => home.LevelClick(2), levels).transform;
		ButtonObj("Back", 0, -3, home.BtnBack, levels);
		home.levelscreen.SetActive(false);
		string[] tests = { "ShowBanner", "ShowInter", "HideBanner" };
		// Three test buttons in a row at y -4.5, where x = 2i - 2 gives -2, 0 and 2.
		for (int i = 0; i < tests.Length; i++)
		{
			var o = SpriteObj(tests[i], 2 * i - 2, -4.5f);
			o.AddComponent<Collider>();
			o.AddComponent<Testing>();
		}
	}

	static void Race()
	{
		var camTran = MainCamera().transform;
		var game = Obj("GameController");
		var init = game.AddComponent<InitSceneScript>();
		var main = init.MainScript = game.AddComponent<MainScript>();
		var enemy = init.EnemyScript = game.AddComponent<EnemyCarMnager>();
		// Both start disabled, so Engine sends them neither Start nor Update while they stay that
		// way; InitSceneScript keeps references to them.
		main.enabled = enemy.enabled = false;

		var car = SpriteObj("MainCar", 0, -3, camTran, 0.8f, 1.4f);
		// Obj put the car at z 0 under the camera; z 10 cancels the camera's -10, so its world
		// position is (0, -3, 0).
		car.transform.localPosition = new Vector3(0, -3, 10);
		car.AddComponent<Collider>();
		SpriteObj("Lights", 0, 0.6f, car.transform);
		SpriteObj("Exhaust", 0, -0.8f, car.transform);
		var drag = car.AddComponent<DragCar>();
		drag.camMain = camTran.GetComponent<Camera>();
		car.AddComponent<CoineManager>();
		main.Car = enemy.Car = car.transform;
		main.tranCam = enemy.camTran = camTran;
		enemy.colliderCarDrag = car;

		var roads = new Transform[3];
		for (int i = 0; i < roads.Length; i++)
		{
			// Three road pieces, 10 units tall, are stacked at y 0, 10 and 20, each with a wider
			// side piece as a child.
			roads[i] = SpriteObj("Road", 0, 10 * i, null, 5, 10).transform;
			SpriteObj("RoadSide", 0, 0, roads[i], 6, 10);
		}
		main.Roads = init.Maps = roads;
		main.carSpeed = 4;
		main.TurnSpeed = 0.8f;
		init.DustMapTexture = Asset<Sprite>("Dust");

		var siren = enemy.policeAudioSource = init.policeAudioSource = Sound("PoliceSound");
		enemy.EnemyCars = new List<EnemyCar>();
		// Twelve cars: i 0 to 10 become Enemy1 to Enemy11, and i 11 the Police car, which alone
		// gets policeScript; all start far below at y -100 and inactive.
		for (int i = 0; i < 12; i++)
		{
			var e = SpriteObj(i == 11 ? "Police" : "Enemy" + (i + 1), 0, -100, null, 0.8f, 1.4f);
			e.AddComponent<Collider>();
			e.AddComponent<EnemyCollitionDetection>();
			if (i == 11)
			{
				var police = e.AddComponent<policeScript>();
				police.source = siren;
				police.clip = enemy.Police = Asset<AudioClip>("Siren");
			}
			e.SetActive(false);
			enemy.EnemyCars.Add(new EnemyCar { Car = e, speed = 0.03f });
		}
		enemy.RandomeEnemyCars = new List<EnemyCar>();
		enemy.carTransforms = new Transform[10];
		// Five lane centres, 0.8 apart.
		enemy.ValsInX = new[] { -1.6f, -0.8f, 0, 0.8f, 1.6f };
		enemy.incressSpeed = 0.005f;
		// The numbers are read in pairs of x and y, giving coins at (0, 6), (-1.6, 12) and (1.6,
		// 18).
		float[] coins = { 0, 6, -1.6f, 12, 1.6f, 18 };
		for (int i = 0; i < coins.Length; i += 2)
			SpriteObj("coin", coins[i], coins[i + 1], null, 0.5f, 0.5f).AddComponent<Collider>();

		main.Left = ButtonObj("Left", -2, -4.5f, main.LeftButtonClick, camTran);
		main.Right = ButtonObj("Right", 2, -4.5f, main.RightButtonClick, camTran);
		init.textOne = Text("Countdown", "3", 0, 1, camTran);
		var hint = Text("SwipeText", "Swipe to steer", 0, -1, camTran);
		hint.gameObject.AddComponent<swipeTextAlphChange>().text = hint;
		hint.gameObject.SetActive(false);
		// One SwipeText object is shared by three scripts.
		init.textSwipe = enemy.textSwipe = drag.textSwipe = hint.gameObject;

		init.carSource = Sound("CarSound");
		init.CarSound = Asset<AudioClip>("Engine");
		init.Audiosource = enemy.Audiosource = Sound("EffectSound");
		init.tapAudioSource = enemy.tapAudioSource = Sound("TapSound");
		enemy.hit = Asset<AudioClip>("Hit");
		enemy.Coine = Asset<AudioClip>("Coin");
		enemy.blastParticle = Obj("Blast", 0, -3, camTran).AddComponent<ParticleSystem>();
		enemy.HighScoreParticle = Obj("HighScoreParticles", 0, 2, camTran).AddComponent<ParticleSystem>();

		var pause = Obj("PauseScreen", 0, 0, camTran);
		ButtonObj("Resume", 0, 1, enemy.ButtonResume, pause.transform);
		ButtonObj("Home", 0, -1, enemy.GoToHome, pause.transform);
		pause.SetActive(false);
		enemy.PuaseScreen = pause.transform;
		var over = Obj("GameOverScreen", 0, 0, camTran);
		enemy.CScore = Text("Score", "0", 0, 2, over.transform);
		enemy.HScore = Text("Best", "0", 0, 1, over.transform);
		ButtonObj("Restart", 0, 0, enemy.RestertGame, over.transform);
		ButtonObj("Home", 0, -1, enemy.GoToHome, over.transform);
		over.SetActive(false);
		enemy.GameOverScreenPrent = over.transform;

		// The HUD sits at x 100, away from the road, with its own Camera; Camera.main still finds
		// Main Camera, which was created earlier and so comes first among the objects.
		var hud = Obj("HUD", 100, 0);
		hud.transform.localPosition = new Vector3(100, 0, -10);
		var hudPositioner = hud.AddComponent<HUDPositioner>();
		hudPositioner.hudCamera = hud.AddComponent<Camera>();
		var pauseButton = init.PuaseButton = enemy.pusaeButton = ButtonObj("PauseButton", 100, 0, enemy.PauseGame);
		pauseButton.SetActive(false);
		enemy.txtCoine = Text("CoinText", "0", 100, 0);
		// Each item gets an anchor and an offset of 0.8 on both axes, signed toward the inside of
		// its corner: (-0.8, -0.8) from UpperRight, (0.8, -0.8) from UpperLeft.
		hudPositioner.hudItems = new[]
		{
			new HUDItem { hudItem = pauseButton.transform, anchor = AnchorPoint.UpperRight, offset = new Vector3(-0.8f, -0.8f, 0) },
			new HUDItem { hudItem = enemy.txtCoine.transform, anchor = AnchorPoint.UpperLeft, offset = new Vector3(0.8f, -0.8f, 0) },
		};
	}

	static void Tweens()
	{
		MainCamera();
		// Basics drives both cubes; the Sequences component is given its own object as target.
		var cubeA = SpriteObj("CubeA", -1, 0);
		var basics = cubeA.AddComponent<Basics>();
		basics.cubeA = cubeA.transform;
		basics.cubeB = SpriteObj("CubeB", 1, 0).transform;
		var target = SpriteObj("Target", 0, -2);
		target.AddComponent<Sequences>().target = target.transform;
	}
}
