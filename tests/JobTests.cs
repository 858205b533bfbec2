/*
 * Drives each feature of the game from start to finish. Every test begins a scene with Load, Race
 * or Engine.Start, sends user commands (click, press, drag, swipe, key, wait, send) or advances
 * Engine.Frame, and then checks positions, sprites, sounds, saved values and printed lines. Waits
 * add up: the countdown test's four one-second steps plus 1.1 seconds match the 5.1 seconds Race
 * waits before traffic and steering run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// One test a job of the game, driven as the program runs it.
public class JobTests : GameTest
{
	[Fact]
	public void SplashLoadsHomeAfterOneSecondAndKeepsTheAdManager()
	{
		// The splash scene is still loaded after one second and has become the home scene 0.02
		// seconds later. The ad manager found there is the static instance, so it outlives the
		// scene change.
		Engine.Start(0);
		Run("wait 1");
		Assert.Equal(0, Application.loadedLevel);
		Run("wait 0.02");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Same(GUAdManager.instance, Find("AdManager").GetComponent<GUAdManager>());
	}

	[Fact]
	public void HomeShowsTheBannerAndAppliesTheSavedSoundSetting()
	{
		// A saved 0 must override the static Sound of 1 set by the base constructor, so the button
		// shows SoundOff and the music is muted.
		PlayerPrefs.SetInt("Sound", 0);
		Load(1);
		Engine.Frame();
		Assert.Contains("[ads] banner shown", Printed);
		Assert.Equal("SoundOff", SpriteOf("SoundButton"));
		Assert.True(Sound("Music").mute);
	}

	[Fact]
	public void SoundToggleFlipsTheButtonAndTheSavedFlagAndMutesTheRace()
	{
		Load(1);
		Run("click SoundButton");
		Assert.Equal("SoundOff", SpriteOf("SoundButton"));
		Assert.True(Sound("Music").mute);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		// Waiting 0.04 seconds after loading the race lets it start, so the saved mute is seen on
		// all three of its sound sources.
		Application.LoadLevel(2);
		Run("wait 0.04");
		Assert.True(Sound("CarSound").mute && Sound("EffectSound").mute && Sound("PoliceSound").mute);
		Load(1);
		Run("click SoundButton");
		Assert.Equal("SoundOn", SpriteOf("SoundButton"));
		Assert.False(Sound("Music").mute);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void PlayShowsTheLevelScreenAndAnInterstitialAfterTheFirstRace()
	{
		Load(1);
		Run("click PlayButton", "wait 1.5");
		// After 1.5 seconds the home controls are gone and both level buttons have slid in to x =
		// 0.
		Assert.Null(Find("PlayButton") ?? Find("Title") ?? Find("SoundButton"));
		Assert.Equal(0, Pos("Level1").x, 2);
		Assert.Equal(0, Pos("Level2").x, 2);
		Assert.DoesNotContain("interstitial shown", Printed);
		// The race countdown sets isFirstTime (see the countdown test), so setting it by hand
		// makes the next Play show an interstitial.
		HomeScreenScript.isFirstTime = true;
		Run("click Back", "wait 1.5", "click PlayButton");
		Assert.Contains("[ads] interstitial shown", Printed);
	}

	[Fact]
	public void BackSlidesThePanelsOutAndEscapeOnHomeQuits()
	{
		Load(1);
		Run("click PlayButton", "wait 1.5");
		var level2 = Find("Level2").transform;
		// 1.4 seconds after Back the panel is out at x = 8 and the home controls are back; Escape
		// then sets Engine.quit through Application.Quit.
		Run("click Back", "wait 1.4");
		Assert.Equal(8, level2.position.x, 2);
		Assert.Null(Find("LevelScreen"));
		Assert.NotNull(Find("PlayButton"));
		Run("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ChoosingALevelSetsItAndLoadsTheRace()
	{
		Load(1);
		Run("click PlayButton", "wait 1.5", "click Level2");
		Assert.Equal(2, HomeScreenScript.CurrntLevel);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void CountdownShrinksEachTextThenStartsTheRace()
	{
		// With level 2 chosen, every road piece and its first child are expected to show the Dust
		// sprite.
		HomeScreenScript.CurrntLevel = 2;
		Load(2);
		var text = Find("Countdown").GetComponent<TextMesh>();
		var game = Find("GameController");
		foreach (var step in new[] { "3", "2", "1", "Go" })
		{
			// Each text is checked 0.6 seconds into its one-second step, while its scale is still
			// between 0.01 and 0.99.
			Run("wait 0.6");
			Assert.Equal(step, text.text);
			Assert.InRange(text.transform.localScale.x, 0.01f, 0.99f);
			Run("wait 0.4");
		}
		Assert.True(Sound("CarSound").isPlaying);
		Assert.All(game.GetComponent<InitSceneScript>().Maps, road =>
			Assert.True(SpriteOf(road.name) == "Dust" && road.GetChild(0).GetComponent<SpriteRenderer>().sprite.name == "Dust"));
		// At Go the engine sound plays but traffic is still off; 1.1 seconds more brings the swipe
		// hint, isFirstTime and enabled traffic and steering.
		Assert.False(game.GetComponent<EnemyCarMnager>().enabled);
		Run("wait 1.1");
		Assert.NotNull(Find("SwipeText"));
		Assert.True(HomeScreenScript.isFirstTime);
		Assert.True(game.GetComponent<EnemyCarMnager>().enabled && game.GetComponent<MainScript>().enabled);
	}

	[Fact]
	public void TheCameraClimbsAndTheOldestRoadPieceJumpsAhead()
	{
		Race();
		// With the main car's collider off, no traffic car can end the race while time passes.
		Find("MainCar").GetComponent<Collider>().enabled = false;
		float y = Pos("Main Camera").y;
		Run("wait 1");
		Assert.Equal(y + 4, Pos("Main Camera").y, 2);
		var roads = Find("GameController").GetComponent<MainScript>().Roads;
		Run("wait 3");
		// Three seconds later the first road piece is at y = 30, ahead of the second at y = 10, so
		// the oldest piece has moved in front.
		Assert.Equal(30, roads[0].position.y, 2);
		Assert.Equal(10, roads[1].position.y, 2);
	}

	[Fact]
	public void DragSwipeAndButtonsSteerUntilPaused()
	{
		Race();
		// Dragging to screen x 810 of 1080 puts the car at 1.406 and removes the hint; a swipe of
		// -10 moves it 0.5 to 0.906, and Left moves it 0.8 more to 0.106.
		Run("drag MainCar 810");
		Assert.Equal(1.406f, Pos("MainCar").x, 2);
		Assert.Null(Find("SwipeText"));
		Run("swipe -10");
		Assert.Equal(0.906f, Pos("MainCar").x, 2);
		Run("click Left");
		Assert.Equal(0.106f, Pos("MainCar").x, 2);
		// Once paused, neither swipe nor drag moves the car.
		Run("click PauseButton", "swipe -10", "drag MainCar 0");
		Assert.Equal(0.106f, Pos("MainCar").x, 2);
	}

	[Fact]
	public void TrafficTakesTenCarsMovesThemDownAndMovesPassedOnesAhead()
	{
		var game = Race();
		Find("MainCar").GetComponent<Collider>().enabled = false;
		// Ten distinct cars are picked, each on a ValsInX lane and above y = 10.
		Assert.Equal(10, game.RandomeEnemyCars.Select(c => c.Car).Distinct().Count());
		Assert.All(game.carTransforms, car => Assert.True(game.ValsInX.Contains(car.position.x) && car.position.y > 10));
		var first = game.carTransforms[0];
		float y = first.position.y;
		Engine.Frame();
		Assert.Equal(y - game.RandomeEnemyCars[0].speed, first.position.y, 3);
		// A car placed 10.5 below the camera counts as passed, and the next frame puts it more
		// than 10 above the camera.
		first.position = Pos("Main Camera") - new Vector3(0, 10.5f, -10);
		Engine.Frame();
		Assert.True(first.position.y > Pos("Main Camera").y + 10);
	}

	[Fact]
	public void TheScoreCountsUpAndATouchedCoinIsSwitchedOff()
	{
		var game = Race();
		Run("wait 2");
		Assert.True(game.coine > 0);
		Assert.Equal(game.coine.ToString(), Find("CoinText").GetComponent<TextMesh>().text);
		// With the traffic manager disabled, the score changes only through the three coin
		// touches, so it must rise by exactly 3. A frame passes between touches.
		game.enabled = false;
		int score = game.coine;
		var coin = Find("coin");
		for (int i = 0; i < 3; i++)
		{
			coin.SetActive(true);
			coin.transform.position = Pos("MainCar");
			Engine.Frame();
			Assert.False(coin.activeSelf);
			Engine.Frame();
		}
		Assert.Contains("col : coin", Printed);
		Assert.Equal(score + 3, game.coine);
		Assert.Equal(game.coine.ToString(), Find("CoinText").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void ACrashEndsTheGameShowsTheScoresAndSavesTheBest()
	{
		var game = Race();
		// A score of 50 must become the best: one second after the crash, Score and Best both show
		// it, and a fresh race reads the saved value into Hcoine.
		game.coine = 50;
		Crash(game);
		Assert.True(game.isGameOver);
		Assert.True(Find("Blast").GetComponent<ParticleSystem>().isPlaying);
		Assert.True(Sound("EffectSound").isPlaying && Sound("EffectSound").clip.name == "Hit");
		Assert.False(Sound("CarSound").isPlaying);
		Run("wait 1");
		Assert.Equal(game.coine.ToString(), Find("Score").GetComponent<TextMesh>().text);
		Assert.Equal(game.coine.ToString(), Find("Best").GetComponent<TextMesh>().text);
		Assert.True(Find("HighScoreParticles").GetComponent<ParticleSystem>().isPlaying);
		Run("click Home", "wait 1.1");
		Assert.Equal(game.coine, PlayerPrefs.GetInt("coine"));
		Assert.Equal(game.coine, Race().Hcoine);
	}

	[Fact]
	public void PauseFreezesTheGameAndResumeUndoesIt()
	{
		var game = Race();
		// Pausing shows an interstitial, stops the engine sound and freezes the camera for a
		// second; Resume restarts both.
		Run("click PauseButton");
		Assert.Contains("[ads] interstitial shown", Printed);
		Assert.False(Sound("CarSound").isPlaying);
		Assert.NotNull(Find("PauseScreen"));
		float y = Pos("Main Camera").y;
		Run("wait 1");
		Assert.Equal(y, Pos("Main Camera").y);
		Run("click Resume", "wait 0.1");
		Assert.True(Sound("CarSound").isPlaying);
		Assert.Null(Find("PauseScreen"));
		Assert.True(Pos("Main Camera").y > y);
	}

	[Fact]
	public void RestartReloadsTheRaceAndHomeOrEscapeGoHome()
	{
		Race();
		Run("key Escape");
		Assert.Equal(1, Application.loadedLevel);
		var game = Race();
		Crash(game);
		// After Restart, the old controller still exists at 0.9 seconds and has been replaced by
		// 1.1.
		Run("wait 1", "click Restart", "wait 0.9");
		Assert.Contains("[ads] interstitial shown", Printed);
		Assert.Same(game.gameObject, Find("GameController"));
		Run("wait 0.2");
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotSame(game.gameObject, Find("GameController"));
		Run("wait 5.1", "click PauseButton", "click Home", "wait 1.1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void PoliceSirenPlaysWhenThePoliceCarComesIntoView()
	{
		var game = Race();
		var police = game.EnemyCars.Concat(game.RandomeEnemyCars).Single(c => c.Car.name == "Police").Car;
		police.SetActive(true);
		// At 20 above the camera the police car is silent; at 3 above, the siren starts.
		police.transform.position = Pos("Main Camera") + new Vector3(1.6f, 20, 10);
		Engine.Frame();
		Assert.False(Sound("PoliceSound").isPlaying);
		police.transform.position = Pos("Main Camera") + new Vector3(1.6f, 3, 10);
		Engine.Frame();
		Assert.True(Sound("PoliceSound").isPlaying && Sound("PoliceSound").clip.name == "Siren");
	}

	[Fact]
	public void SwipeHintPulsesWhileShownAndStopsWhenSwitchedOff()
	{
		Race();
		var hint = Find("SwipeText").GetComponent<TextMesh>();
		var alphas = new List<float>();
		// Over 100 frames the hint's alpha must peak at least 0.1 above both the first and last
		// samples.
		for (int i = 0; i < 100; i++)
		{
			Engine.Frame();
			alphas.Add(hint.color.a);
		}
		int top = alphas.IndexOf(alphas.Max());
		Assert.True(alphas[0] < alphas[top] - 0.1f && alphas[^1] < alphas[top] - 0.1f);
		Run("drag MainCar 540");
		float alpha = hint.color.a;
		Run("wait 0.5");
		Assert.Equal(alpha, hint.color.a);
	}

	[Fact]
	public void ButtonGrowsWhilePressedAndInvokesOnlyWhenReleasedOverIt()
	{
		Load(1);
		var button = Find("SoundButton").transform;
		// Pressing scales the button to 1.1, and releasing over it restores 1 and toggles sound.
		// Press, leave and release restores the scale without a toggle.
		Run("press SoundButton");
		Assert.Equal(1.1f, button.localScale.x, 3);
		Run("release");
		Assert.Equal(1, button.localScale.x, 3);
		Assert.Equal("SoundOff", SpriteOf("SoundButton"));
		Run("click PlayButton", "click Back", "wait 2");
		Assert.Equal(1, button.localScale.x, 3);
		Run("press SoundButton", "leave", "release");
		Assert.Equal(1, button.localScale.x, 3);
		Assert.Equal("SoundOff", SpriteOf("SoundButton"));
	}

	[Fact]
	public void TestButtonsHideAndShowTheBannerAndShowAnInterstitial()
	{
		Load(1);
		Run("click HideBanner", "click ShowBanner", "click ShowInter");
		// Only the last four ad lines are compared; after an interstitial is shown, a new one is
		// loaded.
		var ads = Printed.Split(Environment.NewLine).Where(l => l.StartsWith("[ads]")).TakeLast(4);
		Assert.Equal(new[] { "[ads] banner hidden", "[ads] banner shown", "[ads] interstitial shown",
			"[ads] interstitial loaded: test-interstitial" }, ads);
	}

	[Fact]
	public void APurchaseInTheInterstitialGoesThroughTheHandler()
	{
		Load(1);
		Run("click ShowInter");
		Assert.Null(GUAdManager.OutputMessage);
		// OutputMessage stays null until the test SKU's purchase completes through the shown
		// interstitial.
		InterstitialAd.shown.CompletePurchase("android.test.purchased");
		Assert.Equal("Purchase Succeeded! Credit user here.", GUAdManager.OutputMessage);
		Assert.Contains("[ads] purchase finished: android.test.purchased", Printed);
	}

	[Fact]
	public void HudAnchorsItemsAndKeepsSavedOffsetsWhenTheAspectChanges()
	{
		Load(2);
		Engine.Frame();
		var coin = Find("CoinText").transform;
		float halfHeight = 10 * MathF.Tan(MathF.PI / 6);
		// With halfHeight = 10 × tan(π/6) ≈ 5.774 on a 1080 by 1920 screen, the text sits 0.8
		// inside the left and top edges: x ≈ 100 − 3.248 + 0.8 = 97.552, y ≈ 4.974.
		Assert.Equal(100 - halfHeight * Screen.width / Screen.height + 0.8f, coin.position.x, 3);
		Assert.Equal(halfHeight - 0.8f, coin.position.y, 3);
		// After a saved 0.5 shift and an aspect of 1, the text keeps its 1.3 offset from the wider
		// left edge: x ≈ 100 − 5.774 + 1.3 = 95.526.
		coin.position += new Vector3(0.5f, 0, 0);
		Run("send HUD SavePositions");
		Find("HUD").GetComponent<Camera>().aspect = 1;
		Run("send HUD ResetPositions");
		Assert.Equal(100 - halfHeight + 1.3f, coin.position.x, 3);
		Assert.Equal(halfHeight - 0.8f, coin.position.y, 3);
	}

	[Fact]
	public void BackgroundFillsTheOrthographicView()
	{
		Load(1);
		Engine.Frame();
		// The height scale is 10 and the width scale is 10 × 1080 / 1920 = 5.625.
		Assert.Equal(10, Find("Background").transform.localScale.y);
		Assert.Equal(10f * Screen.width / Screen.height, Find("Background").transform.localScale.x, 3);
	}

	[Fact]
	public void TweenDemosLoopAndTheSequenceEndsWhereItStarted()
	{
		Engine.Start(3);
		Engine.Frame();
		Run("wait 1");
		Near(new Vector3(-3, 2, 0), Pos("CubeA"));
		Near(new Vector3(-1, 2, 0), Pos("CubeB"));
		Assert.Equal(2, Pos("Target").y, 3);
		Assert.Equal(135, Find("Target").transform.eulerAngles.y, 2);
		Run("wait 1");
		Near(new Vector3(-1, 0, 0), Pos("CubeA"));
		Run("wait 6");
		var target = Find("Target").transform;
		Near(new Vector3(0, -2, 0), target.position);
		Near(new Vector3(0, 0, 0), target.eulerAngles);
		Near(new Vector3(1, 1, 1), target.localScale);
	}

	[Fact]
	public void LevelScreenBackReloadsTheLoadedScene()
	{
		Load(1);
		Run("click PlayButton");
		var home = Find("HomeScreen");
		// BtnBack reloads build index 1, so a new HomeScreen object replaces the old one.
		Run("send LevelScreen BtnBack", "wait 0.02");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotSame(home, Find("HomeScreen"));
		Assert.NotNull(Find("PlayButton"));
	}
}
