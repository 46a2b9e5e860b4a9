/*
 * Keeps the player's progress and settings in static fields shared across scenes. The static
 * constructor calls Load on first use, which fills the per-level arrays from PlayerPrefs and
 * derives the ring and star totals from them. Counters for the current level, such as Rings, Stars
 * and the goals, are plain fields for the game scripts to set.
 */
using UnityEngine;
using System.Linq;

//holds the player's progress and settings, shared by every scene
public static class Storage
{
	public static int lives = 2;
	public static int coins;
	public static int Points;
	public static int Rings;
	public static int Stars;
	public static int GoalRings;
	public static int GoalStars;
	public static int GoalGoldRings;
	public static int GoalStarMedallions;
	public static int CurrentLevel;
	public static string CurrentMenu = "Main";
	public static float LockToChapter;
	public static bool ChapterUnlocked;
	public static bool AccelerometerEnabled = false;
	public static bool MusicEnabled = true;
	public static bool SFXEnabled = true;
	/// <summary>
	/// Static field initializers run before the static constructor's body, so NumberOfLevels is
	/// already 15 when Load sizes the arrays.
	/// </summary>
	public static int NumberOfLevels = 15;
	
	//goals per level: rings x stars x gold rings x star medallions
	public static string[] GoalsAr = {
		"3x0x0x0", "4x0x0x0", "5x1x0x0", "5x1x0x0", "6x1x0x0",
		"6x1x0x0", "7x1x0x0", "7x1x0x0", "8x1x0x0", "8x1x0x0",
		"8x2x0x0", "9x2x0x0", "9x2x0x0", "10x2x0x0", "7x1x0x0"
	};
	public static int[] RingsAr;
	public static int[] StarsAr;
	public static bool[] GoldRingsAr;
	public static bool[] StarMedallionsAr;
	public static bool[] UnlockedLvlsAr;
	public static int GoldRingsNum;
	public static int StarMedallionsNum;
	public static int TotalRings;
	public static int TotalStars;
	
	static Storage()
	{
		Load();
	}
	
	//reads the saved progress, or a new player's where nothing is saved
	public static void Load()
	{
		RingsAr = PlayerPrefsArray.GetIntArray("Rings", 0, NumberOfLevels);
		StarsAr = PlayerPrefsArray.GetIntArray("Stars", 0, NumberOfLevels);
		GoldRingsAr = PlayerPrefsArray.GetBoolArray("GoldRingsAr", false, NumberOfLevels);
		StarMedallionsAr = PlayerPrefsArray.GetBoolArray("StarMedallionsAr", false, NumberOfLevels);
		UnlockedLvlsAr = PlayerPrefsArray.GetBoolArray("UnlockedLevels", false, NumberOfLevels);
		// Level 1 is always unlocked, even with no saved data.
		UnlockedLvlsAr[0] = true;
		// Missing PlayerPrefs keys read as 0 for a new player.
		GoldRingsNum = PlayerPrefs.GetInt("GoldRingsNum");
		StarMedallionsNum = PlayerPrefs.GetInt("StarMedallionsNum");
		Points = PlayerPrefs.GetInt("DevicePoints");
		// The totals are sums over all levels; for example, saved rings {3, 4, 0, ...} give 7.
		TotalRings = RingsAr.Sum();
		TotalStars = StarsAr.Sum();
		// HowToPlay is set to true only when the key has never been saved, so a later saved value
		// stays.
		if (!PlayerPrefs.HasKey("HowToPlay"))
			PlayerPrefsPlus.SetBool("HowToPlay", true);
	}
}
