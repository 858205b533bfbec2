using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine, PlayerPrefs and the game's statics are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program afresh with nothing saved, types commands as a user would, and reads
// the objects and the printed lines.
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		HomeScreenScript.isFirstTime = false;
		HomeScreenScript.Sound = 1;
		HomeScreenScript.CurrntLevel = 1;
		GUAdManager.OutputMessage = null;
	}

	protected string Printed => output.ToString();
	protected static void Run(params string[] commands) => Array.ForEach(commands, Program.Run);
	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static Vector3 Pos(string name) => Find(name).transform.position;
	protected static string SpriteOf(string name) => Find(name).GetComponent<SpriteRenderer>().sprite.name;
	protected static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
	protected static AudioSource Sound(string name) => Find(name).GetComponent<AudioSource>();

	// The splash scene's first frame, which makes the ad manager, then the given scene.
	protected static void Load(int scene)
	{
		Engine.Start(0);
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	// The race just after its countdown has enabled the traffic and the road.
	protected static EnemyCarMnager Race()
	{
		Load(2);
		Run("wait 5.1");
		return EnemyCarMnager.instanse;
	}

	protected static void Crash(EnemyCarMnager game)
	{
		game.carTransforms[0].position = Pos("MainCar");
		Engine.Frame();
	}
}
