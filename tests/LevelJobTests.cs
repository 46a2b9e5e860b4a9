// One test a job for playing a level: rolling, pickups, hazards, track parts, lives, the continue
// panel, pause, restart or exit, the end of the level and the achievements.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test starts from the state PlayTest's constructor restores. Scene 4 is level 1, since
/// PlayLevel expects scene level + 3, and the life counts asserted below start from two lives.
/// </summary>
public class LevelJobTests : PlayTest
{
	[Fact]
	public void PlayLevel_TutorialSpawnRollSteeringAndCamera()
	{
		// Loading scene 4 directly skips level select, so CurrentLevel is set by hand to 4.
		// MenuJobTests sees the same value after tapping through loading for level 1.
		Storage.CurrentLevel = 4;
		Load(4);
		Wait(1);
		Assert.Equal(0, Orange.position.z);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("How To Play Text"));
		Click("Continue");
		Wait(1.1f);
		Assert.True(Logged("sound SpawnEffect"));
		Assert.True(ObjectPool.SpawnEffect.isPlaying);
		Wait(1.95f);
		Assert.Equal("ROLL", TextOf("Screen Message"));
		Wait(2);
		Assert.InRange(Body.velocity.z, 16, 17.5f);
		Assert.InRange(Camera.main.transform.position.z, Orange.position.z - 11, Orange.position.z - 9);
		Input.SetKey("left", true);
		Wait(0.2f);
		Input.SetKey("left", false);
		float vx = Body.velocity.x;
		Assert.True(vx < 0);
		// A touch at x 1800 lies far right on the default 1920-wide screen, and SetTouch puts y at
		// mid-height, so it must raise velocity.x.
		Input.SetTouch(1800);
		Wait(0.2f);
		Input.SetTouch(null);
		Assert.True(Body.velocity.x > vx);
		vx = Body.velocity.x;
		Storage.AccelerometerEnabled = true;
		Input.acceleration = new Vector3(-0.5f, 0, 0);
		Wait(0.2f);
		Assert.True(Body.velocity.x < vx);
	}

	[Fact]
	public void Pickups_CoinsRingsStarsBoxAndCheckpoint()
	{
		// A first box draw below 5 is the case in which the test expects an extra life, seen at z
		// 90 as lives 3 and the ExtraLife sound.
		SeedBox((first, second) => first < 5);
		PlayLevel(1);
		RollTo(70);
		// By z 70 there are ten coins and ten rings, worth 10*10 + 10*100 = 1100 points. "10/3" is
		// rings against the goal of 3 that level select shows, and it is green once the goal is
		// met.
		Assert.Equal(10, Storage.coins);
		Assert.Equal(10, Storage.Rings);
		Assert.Equal("10/3", TextOf("Ring Num"));
		Assert.Equal(Color.green, Find("Ring Num").GetComponent<Text>().color);
		Assert.Equal(10 * 10 + 10 * 100, Storage.Points);
		RollTo(80);
		Assert.Equal(2, Storage.Stars);
		Assert.Equal(1500, Storage.Points);
		RollTo(90);
		Assert.Equal(3, Storage.lives);
		Assert.True(Logged("sound ExtraLife"));
		RollTo(125);
		// The checkpoint near z 125 stores the ten rings held, and LoseALife sees them restored
		// after a respawn.
		Assert.True(GameFunctions.CheckPoint);
		Assert.Equal(10, GameFunctions.CheckPointRings);
		Assert.True(Logged("sound CheckPoint"));
	}

	[Theory]
	[InlineData("BearTrap", "sound BearTrap")]
	[InlineData("Bomb", "sound Explosion")]
	[InlineData("DT_01", "sound Cut")]
	[InlineData("DT_04", "sound Cut")]
	[InlineData("DT_08", "sound Cut")]
	[InlineData("DT_06", "sound Squeeze")]
	[InlineData("Enemy Incoming", null)]
	[InlineData("EnemyX", "sound Explosion")]
	[InlineData("EnemyXZ", "sound Explosion")]
	[InlineData("EnemyZ", "sound Explosion")]
	[InlineData("SawZ", "sound Saw")]
	[InlineData("SpikeBallX", null)]
	[InlineData("SpikeCylinder", "sound Squeeze")]
	[InlineData("SpikeCylinderZ", "sound Squeeze")]
	public void Hazards_TakeTheOrangeAndCostALife(string hazard, string sound)
	{
		GameFunctions.CheckPoint = true;
		PlayLevel(1);
		SteerInto(hazard);
		Wait(1);
		// Within a second of the hit the orange is destroyed or hidden and the pause button is
		// disabled. For a null sound no log line is checked.
		Assert.False(GameFunctions.Orange && GameFunctions.Orange.activeInHierarchy);
		Assert.False(GameFunctions.PauseButton.GetComponent<Button>().enabled);
		if (sound != null) Assert.True(Logged(sound));
		Wait(8);
		// Nine seconds after steering in, scene 4 has been loaded twice, by PlayLevel and by the
		// respawn, and lives have fallen from 2 to 1.
		Assert.Equal(2, Loads(4));
		Assert.Equal(1, Storage.lives);
	}

	[Fact]
	public void Hazards_EnemyXZIgnoresAnythingButTheOrange()
	{
		PlayLevel(1);
		var enemy = Find("EnemyXZ");
		// A bare Rock with a Rigidbody and a Collider placed on EnemyXZ must leave its renderer
		// and the pause button enabled.
		new GameObject("Rock", typeof(Rigidbody), typeof(Collider)).transform.position = enemy.transform.position;
		Wait(0.1f);
		Assert.True(enemy.GetComponent<Renderer>().enabled);
		Assert.True(GameFunctions.PauseButton.GetComponent<Button>().enabled);
	}

	[Fact]
	public void TrackParts_DownhillJumpBridgesPlankAndSkybox()
	{
		PlayLevel(1);
		float bridge = Find("Moving Bridge").transform.position.y, bridgeX = Find("Moving Bridge X").transform.position.x;
		float skybox = Find("Skybox").transform.eulerAngles.y;
		RollTo(85);
		// Gravity forced on at z 85 must be off again by z 90. MaxSpeed must read 24 at z 100 and
		// 16 again by z 112.
		BallBehaviour.gravity = true;
		RollTo(90);
		Assert.False(BallBehaviour.gravity);
		RollTo(100);
		Assert.Equal(24, BallBehaviour.MaxSpeed);
		RollTo(112);
		Assert.Equal(16, BallBehaviour.MaxSpeed);
		Assert.NotEqual(bridge, Find("Moving Bridge").transform.position.y);
		Assert.NotEqual(bridgeX, Find("Moving Bridge X").transform.position.x);
		Assert.NotEqual(0, Find("Rotating Plank").transform.eulerAngles.z);
		Assert.NotEqual(skybox, Find("Skybox").transform.eulerAngles.y);
		Assert.Equal(WrapMode.Loop, Find("DT_01").GetComponent<Animation>().wrapMode);
		foreach (var (trap, first, second) in new[] { ("DT_01", "arm", "trunk"), ("DT_02", "stake1a", "stake1b"), ("DT_07", "trunk_col3", "trunk3") })
			Assert.True(Find(trap).GetComponent<Animation>().IsPlaying(first) && Find(trap).GetComponent<Animation>().IsPlaying(second));
	}

	[Fact]
	public void LoseALife_ReloadsAtTheCheckpointWithOneLifeLess()
	{
		// With draws 10 to 17 the box leaves lives alone, so the single loss takes lives from 2 to
		// 1.
		SeedBox((first, second) => first > 9 && first < 18);
		PlayLevel(1);
		SteerInto("BearTrap");
		Wait(9);
		Assert.Equal(2, Loads(4));
		Assert.Equal(1, Storage.lives);
		Wait(0.1f);
		// A tenth of a second after the reload, the orange stands near z 123 with the 10 rings the
		// checkpoint stored, and the counter shows one life.
		Assert.InRange(Orange.position.z, 122, 124);
		Assert.Equal(10, Storage.Rings);
		Assert.Equal("1", TextOf("Orange Num"));
	}

	[Fact]
	public void ContinuePanel_VideoRestartAndGiveUp()
	{
		// With no lives left, a death opens the continue panel; each round below sets lives back
		// to 0 to open it again.
		Storage.lives = 0;
		GameFunctions.CheckPoint = true;
		PlayLevel(1);
		SteerInto("Bomb");
		Wait(6);
		Assert.True(Shown("Watch Video"));
		Click("Watch Video");
		Assert.True(Logged("ad rewardedVideo"));
		Wait(0.1f);
		Assert.Equal(2, Loads(4));
		Assert.Equal(3, Storage.lives);
		Assert.InRange(Orange.position.z, 122, 124);
		Storage.lives = 0;
		SteerInto("Bomb");
		Wait(6);
		Click("Restart Level");
		Wait(0.1f);
		Assert.Equal(3, Loads(4));
		Assert.Equal(2, Storage.lives);
		Assert.Equal(0, Orange.position.z);
		Storage.lives = 0;
		GameFunctions.CheckPoint = true;
		Wait(3.1f);
		SteerInto("Bomb");
		Wait(6);
		Click("Give Up");
		Wait(0.1f);
		// Give Up goes to scene 3 at once and then, within 5.5 s, to the main menu, scene 1,
		// leaving lives at 2.
		Assert.Equal(3, Engine.SceneIndex);
		Assert.Equal(2, Storage.lives);
		Wait(5.5f);
		Assert.Equal(1, Engine.SceneIndex);
	}

	[Fact]
	public void Pause_DropsTheMenuStopsTimeAndItsButtonsWork()
	{
		PlayLevel(1);
		Click("Pause Icon");
		Wait(0.5f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("Music Btn"));
		float z = Orange.position.z;
		Wait(1);
		Assert.Equal(z, Orange.position.z);
		var channels = Find("Sound Manager").GetComponents<AudioSource>();
		Click("Music Btn");
		Assert.Equal(Color.red, Find("Music Btn").GetComponent<Image>().color);
		// Channel 0 of the Sound Manager carries music and channel 1 carries sounds; the sounds
		// toggle also disables the Waterfall's own AudioSource.
		Assert.False(channels[0].enabled);
		Click("Sounds Btn");
		Assert.False(channels[1].enabled);
		Assert.False(Find("Waterfall").GetComponent<AudioSource>().enabled);
		Click("Motion");
		Assert.Equal("Accel/er", Find("Motion").GetComponentInChildren<Text>().text);
		Assert.Null(Find("Left Btn"));
		Click("Play Icon");
		Wait(0.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("Music Btn"));
		Assert.False(Find("Pause Menu").GetComponent<DropPauseMenu>().enabled);
		Assert.True(Orange.position.z > z);
	}

	[Fact]
	public void RestartOrExit_EachAfterAConfirmation()
	{
		GameFunctions.CheckPoint = true;
		PlayLevel(1);
		Click("Pause Icon");
		Wait(0.5f);
		Click("Restart");
		Assert.True(Shown("Question"));
		Click("No");
		Assert.False(Shown("Question"));
		Assert.True(Shown("Restart"));
		Click("Exit");
		Click("Yes");
		Wait(0.1f);
		Assert.Equal(2, Engine.SceneIndex);
		Assert.Equal(1, Time.timeScale);
		GameFunctions.CheckPoint = true;
		PlayLevel(1);
		Click("Pause Icon");
		Wait(0.5f);
		Click("Restart");
		Click("Yes");
		Wait(0.1f);
		// The three loads of scene 4 are the two PlayLevel calls and the restart. The restart
		// clears the checkpoint set before, so the level starts again at z 0.
		Assert.Equal(3, Loads(4));
		Assert.False(GameFunctions.CheckPoint);
		Assert.Equal(0, Orange.position.z);
	}

	[Fact]
	public void FinishALevel_ShowsTheResultSavesAndOpensTheNextLevel()
	{
		SeedBox((first, second) => first > 4 && first < 10);
		PlayLevel(1);
		RollTo(400);
		Wait(7);
		Assert.True(Shown("Congratulations Text"));
		Assert.Equal("10/3", TextOf("Rings Num"));
		Assert.Equal("2/0", TextOf("Stars Num"));
		Assert.True(Shown("Gold Ring"));
		Assert.True(Shown("Star Medallion"));
		// The score is the 1600 carried to the finish plus 1000 and 2000, 4600 in all, shown as
		// "Pts     4600". "2/0" is two stars against a goal of 0.
		Assert.Equal(1600 + 1000 + 2000, Storage.Points);
		Assert.Equal("Pts     4600", TextOf("Final Points"));
		Assert.Equal(10, Storage.RingsAr[0]);
		Assert.True(Storage.GoldRingsAr[0] && Storage.StarMedallionsAr[0]);
		Assert.True(Storage.UnlockedLvlsAr[1]);
		// The unlocks are also saved under UnlockedLevels and read back as 15 bools, of which the
		// first two, for levels 1 and 2, are set.
		Assert.Equal(new[] { 1, 1 }, PlayerPrefsArray.GetBoolArray("UnlockedLevels", false, 15).Take(2).Select(b => b ? 1 : 0));
		Assert.True(Shown("Next Level"));
		Click("Next Level");
		Wait(1.1f);
		Assert.Equal(5, Engine.SceneIndex);
		Assert.Equal(5, Storage.CurrentLevel);
		Assert.Equal(0, Storage.Rings);
		Assert.Equal("0/4", TextOf("Ring Num"));
		Assert.False(Storage.ChapterUnlocked);
	}

	[Fact]
	public void Achievements_SurpriseBoxAndHundredCoins()
	{
		// Draws above 17 give the surprise box. Starting at 95 coins and holding 5 by z 30 shows
		// that 100 coins were traded for the achievement and an extra life, 2 to 3.
		SeedBox((first, second) => first > 17);
		Storage.coins = 95;
		PlayLevel(1);
		RollTo(30);
		Assert.True(Logged("achievement YOUR_COINS_ACHIEVEMENT_ID"));
		Assert.Equal(3, Storage.lives);
		Assert.Equal(5, Storage.coins);
		RollTo(90);
		Assert.Equal("SURPRISE", TextOf("Screen Message"));
		Wait(2.1f);
		Assert.Contains("YOUR_SURPRISE_ACHIEVEMENT_ID", GPServices.GPServicesInstance.UnlockedAchievements);
		// The surprise box near z 90 shows its message, unlocks its achievement within 2.1 s and,
		// six seconds on, has cost a life, 3 to 2.
		Wait(6);
		Assert.Equal(2, Storage.lives);
	}
}
