/*
 * Checks the edge cases behind the job tests. Each test sets saved values, traffic fields or
 * object names directly, so one rule is reached without a full race.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : GameTest
{
	[Fact]
	public void SoundIsOnAndSavedWhenNothingIsSaved()
	{
		// Sound starts at 0 with nothing saved, and the home scene must set it to 1 and save it.
		HomeScreenScript.Sound = 0;
		Load(1);
		Engine.Frame();
		Assert.Equal(1, HomeScreenScript.Sound);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("SoundOn", SpriteOf("SoundButton"));
	}

	[Fact]
	public void CarsSpeedUpOnceAsTheScorePassesAHundred()
	{
		var game = Race();
		Find("MainCar").GetComponent<Collider>().enabled = false;
		game.coine = 99;
		while (game.coine < 150)
			Engine.Frame();
		// Even after the score runs to 150, each car is at 0.03 plus a single incressSpeed.
		Assert.All(game.RandomeEnemyCars, car => Assert.Equal(0.03f + game.incressSpeed, car.speed, 4));
	}

	[Fact]
	public void AScoreEqualToTheBestIsANewBestAndALowerOneIsNot()
	{
		// A score equal to the saved 40 counts as a new best; a score of 10 leaves Best at 40 with
		// no particles.
		PlayerPrefs.SetInt("coine", 40);
		var game = Race();
		game.coine = 40;
		game.CallOnGameOver();
		Run("wait 1.1");
		Assert.True(Find("HighScoreParticles").GetComponent<ParticleSystem>().isPlaying);
		game = Race();
		game.coine = 10;
		game.CallOnGameOver();
		Run("wait 1.1");
		Assert.Equal("10", Find("Score").GetComponent<TextMesh>().text);
		Assert.Equal("40", Find("Best").GetComponent<TextMesh>().text);
		Assert.False(Find("HighScoreParticles").GetComponent<ParticleSystem>().isPlaying);
	}

	[Fact]
	public void DragAndSwipeStopAtTheEdgesOfTheRoad()
	{
		Race();
		Run("drag MainCar 0");
		Assert.Equal(-2, Pos("MainCar").x);
		Run("swipe 1000");
		Assert.Equal(2, Pos("MainCar").x);
	}

	[Fact]
	public void LeftAndRightButtonsSwitchOffAtTheEdges()
	{
		Race();
		var left = Find("Left").GetComponent<Collider>();
		var right = Find("Right").GetComponent<Collider>();
		// With steps of 0.8, the third Right switches Right off, and the net three steps left end
		// at -2.4, where Left is off.
		Run("click Right", "click Right");
		Assert.True(right.enabled);
		Run("click Right");
		Assert.False(right.enabled);
		Run("click Left");
		Assert.True(right.enabled);
		Run("click Left", "click Left", "click Left", "click Left");
		Assert.True(left.enabled);
		Run("click Left");
		Assert.False(left.enabled);
		Assert.Equal(-2.4f, Pos("MainCar").x, 3);
	}

	[Fact]
	public void OnlyACoinNamedCoinAndOnlyMainCarCountAsTouches()
	{
		var game = Race();
		var coin = Find("coin");
		// Neither the renamed coin on the main car nor two overlapping traffic cars may change
		// anything.
		coin.name = "coin(Clone)";
		coin.transform.position = Pos("MainCar");
		game.carTransforms[0].position = game.carTransforms[1].position;
		Engine.Frame();
		Assert.True(coin.activeSelf);
		Assert.True(game.carTransforms[0].gameObject.activeSelf);
		Assert.False(game.isGameOver);
	}

	[Fact]
	public void HudWithoutACameraLogsItsError()
	{
		Load(2);
		Find("HUD").GetComponent<HUDPositioner>().hudCamera = null;
		Engine.Frame();
		Run("send HUD SavePositions");
		// Splitting on the message gives one more part than its occurrences, so it must be logged
		// exactly twice after the camera is cleared.
		Assert.Equal(2, Printed.Split("Error: NO HUD CAMERA ASSIGNED IN INSPECTOR").Length - 1);
	}

	[Fact]
	public void APurchaseOfAnyOtherSkuIsNotProcessed()
	{
		Load(1);
		Run("click ShowInter");
		InterstitialAd.shown.CompletePurchase("premium.upgrade");
		Assert.Null(GUAdManager.OutputMessage);
		Assert.DoesNotContain("purchase finished", Printed);
	}
}
