// The rules and branches the jobs rest on: the box's other outcomes, losing the last life,
// saving and unlocking, the goal panel, the level list's snapping, the end of a level that misses
// its goals, the last level, a chapter's end and the sound settings at a level's start.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests : PlayTest
{
	[Theory]
	[InlineData(7, 0, 80, 3, 0, 1600)]
	[InlineData(12, 3, 0, 2, 10, 6500)]
	public void Box_CoinsOrPoints(int first, int second, int coins, int lives, int coinsAfter, int points)
	{
		// A second value of 0 accepts any second draw.
		SeedBox((f, s) => f == first && (second == 0 || s == second));
		Storage.coins = coins;
		PlayLevel(1);
		RollTo(84);
		Assert.Equal(lives, Storage.lives);
		Assert.Equal(coinsAfter, Storage.coins);
		Assert.Equal(points, Storage.Points);
		Assert.Equal(points.ToString(), TextOf("Points Num"));
	}

	[Theory]
	[InlineData(0, 30000)]
	[InlineData(40000, 40000)]
	public void LooseLife_TheLastOneOpensTheContinuePanelAndKeepsTheHighScore(int highScore, int saved)
	{
		PlayerPrefs.SetInt("HighScore", highScore);
		SeedBox((first, second) => first > 17);
		Storage.lives = 0;
		// 28500 plus the 1500 collected by z 84 is 30000, which passes 25k but not 50k.
		Storage.Points = 28500;
		PlayLevel(1);
		RollTo(84);
		Wait(8);
		Assert.Equal(1, Loads(4));
		// Losing at 0 lives leaves -1 and opens the continue panel with no reload.
		Assert.Equal(-1, Storage.lives);
		Assert.True(Shown("Give Up"));
		// The high score is replaced only when beaten: 30000 replaces 0, but 40000 stays.
		Assert.Equal(saved, PlayerPrefs.GetInt("HighScore"));
		Assert.True(Logged("achievement <achievement-id-25k-points>"));
		Assert.False(Logged("achievement <achievement-id-50k-points>"));
		Assert.False(Find("Watch Video").GetComponent<Button>().enabled);
		Assert.Equal(0.3f, Find("Watch Video").GetComponent<Image>().color.a, 3);
	}

	[Fact]
	public void SaveData_KeepsOnlyBetterProgressAndUnlocksWhenTheGoalsAreMet()
	{
		// Scene 5 is level 2: 3 rings miss its goal of 4, so level 3 stays locked.
		Load(5);
		GameFunctions.EndLvlMenu.SetActive(true);
		(Storage.Rings, Storage.Stars) = (3, 1);
		GameFunctions.SaveData();
		Assert.Equal(3, Storage.RingsAr[1]);
		Assert.False(Storage.UnlockedLvlsAr[2]);
		Assert.NotEqual("Completed", TextOf("Goal Result"));
		Storage.RingsAr[0] = 8;
		Load(4);
		GameFunctions.EndLvlMenu.SetActive(true);
		(Storage.Rings, Storage.Stars) = (5, 0);
		GameFunctions.SaveData();
		// A worse run keeps the saved 8 rings but still unlocks, since 5 meets the goal of 3.
		Assert.Equal(8, Storage.RingsAr[0]);
		Assert.True(Storage.UnlockedLvlsAr[1]);
		Assert.Equal("Completed", TextOf("Goal Result"));
		(Storage.Rings, Storage.Stars) = (10, 2);
		GameFunctions.SaveData();
		Assert.Equal(10, PlayerPrefsArray.GetIntArray("Rings", 0, 15)[0]);
		Assert.Equal(2, PlayerPrefsArray.GetIntArray("Stars", 0, 15)[0]);
		Assert.True(Storage.GoldRingsAr[0] && Storage.StarMedallionsAr[0]);
		Assert.Equal(1, PlayerPrefs.GetInt("GoldRingsNum"));
		Assert.Equal(1, PlayerPrefs.GetInt("StarMedallionsNum"));
		Storage.Load();
		// The total is 10 from level 1 plus 3 from level 2.
		Assert.Equal(13, Storage.TotalRings);
		Assert.True(Storage.UnlockedLvlsAr[1]);
		Load(5);
		GameFunctions.EndLvlMenu.SetActive(true);
		(Storage.Rings, Storage.Stars) = (4, 2);
		GameFunctions.SaveData();
		// Level 2 now has 4 rings: 10 + 4 = 14 rings and 2 + 2 = 4 stars.
		Assert.Equal((14, 4), (Storage.TotalRings, Storage.TotalStars));
	}

	[Fact]
	public void ShowGoal_ACompletedLevelLoadsAtOnceAndTheLastAlwaysShowsItsGoals()
	{
		Load(2);
		Storage.UnlockedLvlsAr[1] = true;
		Click("Level 1");
		Assert.Null(Find("Goals Panel"));
		Assert.True(Find("Loading Screen").GetComponent<Loading>().enabled);
		// A level with its next level open loads at once, setting CurrentLevel to its scene.
		Assert.Equal(4, Storage.CurrentLevel);
		Load(2);
		for (int i = 0; i < 15; i++) Storage.UnlockedLvlsAr[i] = true;
		// The last level has no next level, so its goals are always shown.
		Find("Menu").GetComponent<MenuButtons>().ShowGoal(15);
		Assert.NotNull(Find("Goals Panel"));
		Assert.Equal("x 7", TextOf("Goal Rings Text"));
	}

	[Theory]
	[InlineData(-900, -1400)]
	[InlineData(800, 0)]
	[InlineData(300, 0)]
	public void PanelSnap_KeepsTheListWithinItsThreePages(float drag, float snapped)
	{
		Load(2);
		Engine.Drag("ScrollPanel", -300);
		Wait(0.3f);
		Engine.Drag("ScrollPanel", drag);
		Wait(0.3f);
		Assert.Equal(snapped, Find("ScrollPanel").transform.localPosition.y, 1);
	}

	[Fact]
	public void EndOfLevel_MissedGoalsShowNoMedalsNorNextLevelAndRetryReplays()
	{
		GameFunctions.CheckPoint = true;
		PlayLevel(1);
		RollTo(400);
		Wait(5);
		Assert.Equal("0/3", TextOf("Rings Num"));
		Assert.False(Shown("Congratulations Text"));
		Assert.False(Shown("Gold Ring"));
		Assert.Null(Find("Next Level"));
		Assert.False(Storage.UnlockedLvlsAr[1]);
		// Finishing a level clears the checkpoint, so Retry replays from z 0.
		Assert.False(GameFunctions.CheckPoint);
		Click("Retry");
		Wait(1.1f);
		Assert.Equal(2, Loads(4));
		Assert.Equal(0, Orange.position.z);
	}

	[Fact]
	public void LastLevel_ThrowsSawsUnlocksTheBonusAchievementAndGoesToTheMenu()
	{
		SeedBox((first, second) => first > 4 && first < 10);
		// Level 15 is scene 18.
		PlayLevel(15);
		RollTo(Find("SawLauncherTrigger").transform.position.z + 1);
		Wait(0.1f);
		var saw = ObjectPool.Saw[0];
		Assert.True(saw.GetComponent<Saw>().enabled);
		// The saw starts between x -5 and -3 and then moves toward lower z.
		Assert.InRange(saw.transform.position.x, -5, -3);
		float z = saw.transform.position.z;
		Wait(0.1f);
		Assert.True(saw.transform.position.z < z);
		RollTo(600);
		Wait(7);
		Assert.True(Logged("achievement <achievement-id-bonus-level>"));
		Assert.Null(Find("Next Level"));
		Click("Menu");
		Wait(1.1f);
		Assert.Equal(2, Engine.SceneIndex);
	}

	[Fact]
	public void ChapterEnd_UnlockingTheNextChapterShowsTheCelebrationOnce()
	{
		SeedBox((first, second) => first > 4 && first < 10);
		PlayLevel(5);
		RollTo(400);
		Wait(7);
		// Finishing level 5 opens level 6 and the next chapter.
		Assert.True(Storage.UnlockedLvlsAr[5]);
		Assert.True(Storage.ChapterUnlocked);
		Click("Menu");
		Wait(1.1f);
		Assert.NotNull(Find("Chapter Unlocked"));
		// The celebration clears the flag, so it shows only once.
		Assert.False(Storage.ChapterUnlocked);
	}

	[Fact]
	public void SoundManager_AppliesTheSettingsAtTheLevelsStart()
	{
		Storage.MusicEnabled = Storage.SFXEnabled = false;
		// The tutorial is marked as seen, so the level starts without it.
		PlayerPrefsPlus.SetBool("HowToPlay", false);
		Load(4);
		var channels = Find("Sound Manager").GetComponents<AudioSource>();
		Assert.False(channels[0].enabled || channels[1].enabled);
		Assert.Equal(Color.red, Find("Music Btn").GetComponent<Image>().color);
		Assert.Equal(Color.red, Find("Sounds Btn").GetComponent<Image>().color);
		Wait(1.1f);
		// With effects off, the spawn plays no sound.
		Assert.False(Logged("sound SpawnEffect"));
	}
}
