using UnityEngine;

// Ints kept in PlayerPrefs with a check value beside each: a value changed outside SecurePrefs
// reads as the default.
public static class SecurePrefs
{
	static int check(string key, int value)
	{
		int h = 17;
		foreach (char c in key + "|" + value)
			h = h * 31 + c;
		return h;
	}

	public static int GetInt(string key, int defaultValue)
	{
		int value = PlayerPrefs.GetInt(key, defaultValue);
		return PlayerPrefs.GetInt(key + "_check", 0) == check(key, value) ? value : defaultValue;
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.SetInt(key + "_check", check(key, value));
	}
}
