// Working replacements for the PlayerPrefsArray and PlayerPrefsPlus helpers: int and bool arrays
// and bools kept in PlayerPrefs, read back under the key they were set with.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsArray
{
	public static void SetIntArray(string key, int[] values) => PlayerPrefs.SetString(key, string.Join(",", values));

	/// <summary>The saved array, or size copies of defaultValue where the key was never set.</summary>
	public static int[] GetIntArray(string key, int defaultValue, int size) => PlayerPrefs.HasKey(key)
		? PlayerPrefs.GetString(key).Split(',').Select(int.Parse).ToArray()
		: Enumerable.Repeat(defaultValue, size).ToArray();

	public static void SetBoolArray(string key, bool[] values) => SetIntArray(key, values.Select(v => v ? 1 : 0).ToArray());

	public static bool[] GetBoolArray(string key, bool defaultValue, int size) =>
		GetIntArray(key, defaultValue ? 1 : 0, size).Select(v => v == 1).ToArray();
}

public static class PlayerPrefsPlus
{
	public static void SetBool(string key, bool value) => PlayerPrefs.SetInt(key, value ? 1 : 0);
	public static bool GetBool(string key) => PlayerPrefs.GetInt(key) == 1;
}
