// One test a job for the splash, the menus, level select, loading and the chapter screen.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuJobTests : PlayTest
{
	/// <summary>
	/// The splash must still be scene 0 at 2.9 s and the main menu, scene 1, by 3.1 s.
	/// </summary>
	[Fact]
	public void Splash_OpensTheMainMenuAfterThreeSeconds()
	{
		Load(0);
		Wait(2.9f);
		Assert.Equal(0, Engine.SceneIndex);
		Wait(0.2f);
		Assert.Equal(1, Engine.SceneIndex);
	}

	[Fact]
	public void MainMenu_OptionsAndCreditsSlideInAndBackReturns()
	{
		Load(1);
		Click("Options");
		Wait(0.3f);
		Assert.True(Shown("Motion Button"));
		// A later sibling is drawn over earlier ones, so the opened panel must sit above MAIN, and
		// MAIN must be above it again after Back.
		Assert.True(Find("OPTIONS").transform.GetSiblingIndex() > Find("MAIN").transform.GetSiblingIndex());
		Click("Options Back");
		Wait(0.3f);
		Assert.True(Find("MAIN").transform.GetSiblingIndex() > Find("OPTIONS").transform.GetSiblingIndex());
		Click("Credits");
		Wait(0.3f);
		Assert.True(Shown("Credits Text"));
		Assert.Equal("Credits", Storage.CurrentMenu);
		Click("Credits Back");
		Wait(0.3f);
		Assert.Equal("Main", Storage.CurrentMenu);
		Assert.True(Find("MAIN").transform.GetSiblingIndex() > Find("CREDITS").transform.GetSiblingIndex());
	}

	[Fact]
	public void MainMenu_SettingsChangeLabelsColoursAndChannels()
	{
		Load(1);
		Click("Options");
		Wait(0.3f);
		var channels = Find("Menu Sound").GetComponents<AudioSource>();
		Click("Motion Button");
		Assert.Equal("Accel/er", Find("Motion Button").GetComponentInChildren<Text>().text);
		Assert.True(Storage.AccelerometerEnabled);
		Click("Music Button");
		Assert.Equal(Color.red, Find("Music Button").GetComponent<Image>().color);
		// Channel 0 of Menu Sound is music and channel 1 is effects. Turning effects back on must
		// not itself play a sound, so the count of sound lines stays the same.
		Assert.False(channels[0].enabled);
		Click("SFX Button");
		Assert.Equal(Color.red, Find("SFX Button").GetComponent<Image>().color);
		Assert.False(channels[1].enabled);
		int sounds = Engine.LogLines.Count(l => l.StartsWith("sound"));
		Click("SFX Button");
		Assert.Equal(Color.green, Find("SFX Button").GetComponent<Image>().color);
		Assert.True(channels[1].enabled);
		Assert.Equal(sounds, Engine.LogLines.Count(l => l.StartsWith("sound")));
		Load(1);
		// Reloading the menu keeps music off and its button red, so the choice outlives the scene.
		Assert.False(Find("Menu Sound").GetComponents<AudioSource>()[0].enabled);
		Assert.Equal(Color.red, Find("Music Button").GetComponent<Image>().color);
	}

	[Fact]
	public void Start_OpensTheSelectPanelThenDropsTheOrangeIntoLevelSelect()
	{
		Load(1);
		Click("Play");
		Wait(2.1f);
		Assert.True(Shown("Start"));
		Click("Start");
		Assert.True(Find("Menu Orange").GetComponent<Rigidbody>().useGravity);
		Assert.True(Logged("sound OrangeFall"));
		// The menu orange falls under gravity, and level select, scene 2, opens between 1.9 and
		// 2.1 s after Start.
		Wait(1.9f);
		Assert.Equal(1, Engine.SceneIndex);
		Wait(0.2f);
		Assert.Equal(2, Engine.SceneIndex);
	}

	[Fact]
	public void DeleteProgress_AsksFirstThenLeavesANewPlayersProgress()
	{
		PlayerPrefsArray.SetBoolArray("UnlockedLevels", new[] { true, true, false, false, false, false, false, false, false, false, false, false, false, false, false });
		// Levels 1 and 2 are saved as unlocked, and Storage is reloaded from that save before the
		// menu opens.
		Storage.Load();
		Load(1);
		Click("Play");
		Wait(2.1f);
		Click("Delete Progress");
		Assert.True(Shown("Yes"));
		Assert.False(Shown("Start"));
		Click("No");
		Assert.False(Shown("Yes"));
		Assert.True(Shown("Start"));
		Assert.True(Storage.UnlockedLvlsAr[1]);
		Click("Delete Progress");
		Click("Yes");
		// Yes clears the array in memory and deletes the saved key, so level 2 is locked again and
		// opens no goals panel.
		Assert.False(Storage.UnlockedLvlsAr[1]);
		Assert.False(PlayerPrefs.HasKey("UnlockedLevels"));
		Assert.True(Shown("Start"));
		Load(2);
		Click("Level 2");
		Assert.Null(Find("Goals Panel"));
	}

	[Fact]
	public void LinksAndExit_OpenTheirUrlsAndQuit()
	{
		Load(1);
		Click("Rate");
		Click("Like");
		Assert.Contains(Engine.LogLines, l => l.StartsWith("url https://play.google.com/store/apps/details?id=com.ExampleStudio"));
		Assert.Contains("url https://www.facebook.com/ExampleStudioGames/", Engine.LogLines);
		Click("Exit");
		Assert.True(Engine.QuitRequested);
		Engine.Reset();
		PlayLevel(1);
		Click("Pause Icon");
		Wait(0.5f);
		Click("Full Version");
		Assert.Contains("url https://play.google.com/store/apps/details?id=com.example.fullversion", Engine.LogLines);
		Click("Play Icon");
		Input.SetKey("escape", true);
		Wait(0.1f);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void Leaderboards_OpenThroughGooglePlayServices()
	{
		Load(1);
		int shown = GPServices.GPServicesInstance.LeaderboardsShown;
		Click("Leaderboards");
		Assert.Equal(shown + 1, GPServices.GPServicesInstance.LeaderboardsShown);
		Assert.True(Logged("leaderboards"));
	}

	[Fact]
	public void LevelSelect_LocksGoalsPanelsBackAndChapterPages()
	{
		Load(2);
		Click("Level 2");
		Wait(0.1f);
		// Level 2 is locked: its Lock2 icon must reach scale 2, to one decimal place, and no goals
		// panel opens.
		Assert.Equal(2, Find("Lock2").transform.localScale.x, 1);
		Assert.Null(Find("Goals Panel"));
		Click("Level 1");
		Wait(0.5f);
		Assert.True(Shown("Play Level"));
		Assert.Equal("x 3", TextOf("Goal Rings Text"));
		Click("Close Goals");
		Wait(0.5f);
		Assert.False(Shown("Play Level"));
		Click("Info");
		Wait(0.5f);
		Assert.True(Shown("Info Text"));
		// The back button is disabled while the info screen is open, and closing info or stats
		// removes their screen objects.
		Assert.False(Find("BackToMainBtn").GetComponent<Button>().enabled);
		Click("Close Info");
		Assert.Null(Find("Information Screen"));
		Click("Stats");
		Wait(0.5f);
		Assert.True(Shown("Close Stats"));
		Click("Close Stats");
		Assert.Null(Find("Stats Screen"));
		Assert.True(Engine.Drag("ScrollPanel", -300));
		Wait(0.3f);
		// A drag of -300 leaves the panel at y -700, to one decimal place, with Level 6 in view.
		// The same position comes back when level select loads again after Play Level.
		Assert.Equal(-700, Find("ScrollPanel").transform.localPosition.y, 1);
		Assert.True(Shown("Level 6"));
		Storage.UnlockedLvlsAr[5] = true;
		Click("Level 6");
		Wait(0.5f);
		Click("Play Level");
		Load(2);
		Assert.Equal(-700, Find("ScrollPanel").transform.localPosition.y, 1);
		Click("BackToMainBtn");
		Wait(0.1f);
		Assert.Equal(1, Engine.SceneIndex);
	}

	[Fact]
	public void Loading_FadesInWithAHintLoadsAndWaitsForATap()
	{
		Load(2);
		Click("Level 1");
		Wait(0.5f);
		Click("Play Level");
		Wait(0.5f);
		// Half a second after Play Level the hint is not empty and the orange image is fading in;
		// 1.5 s in, the text reads Tap to Continue.
		Assert.NotEqual("", TextOf("Hint Text"));
		Assert.True(Find("Orange UI").GetComponent<Image>().color.a > 0);
		Wait(1);
		Assert.Equal("Tap to Continue", TextOf("Loading Text"));
		Wait(2);
		// Without a tap scene 2 stays loaded. 1.3 s after the tap scene 4 runs, and CurrentLevel
		// holds 4 for level 1.
		Assert.Equal(2, Engine.SceneIndex);
		Tap();
		Wait(1.3f);
		Assert.Equal(4, Engine.SceneIndex);
		Assert.Equal(4, Storage.CurrentLevel);
	}

	[Fact]
	public void ChapterUnlocked_CelebratesThenATapShowsTheLevelsMenu()
	{
		Storage.ChapterUnlocked = true;
		Load(2);
		// The levels menu is absent while the chapter celebration runs, and its achievement is
		// logged within 2.1 s.
		Assert.Null(Find("Levels Menu Canvas"));
		Wait(2.1f);
		Assert.True(Logged("achievement YOUR_CHAPTER_ACHIEVEMENT_ID"));
		Tap();
		Assert.NotNull(Find("Chapter Orange"));
		// The tap frees the Chapter Orange's Rigidbody of all constraints. 2.1 s later the level
		// buttons are back, the celebration is gone and Menu Sound is kept.
		Assert.Equal(RigidbodyConstraints.None, Find("Chapter Orange").GetComponent<Rigidbody>().constraints);
		Wait(2.1f);
		Assert.True(Shown("Level 1"));
		Assert.Null(Find("Chapter Unlocked"));
		Assert.NotNull(Find("Menu Sound"));
		Load(2);
		// A plain reload without setting ChapterUnlocked again shows no celebration.
		Assert.Null(Find("Chapter Unlocked"));
		Storage.ChapterUnlocked = true;
		Load(2);
		var skip = Find("Tap To Skip Text").GetComponent<Text>();
		var confetti = Find("Confetti Left").GetComponent<ParticleSystem>();
		Tap();
		Wait(3);
		// On the second showing, three seconds after a tap the confetti has stopped and the skip
		// text is fully transparent.
		Assert.False(confetti.isPlaying);
		Assert.Equal(0, skip.color.a);
	}
}
