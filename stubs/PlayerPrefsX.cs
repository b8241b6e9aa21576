// Stand-in for the PlayerPrefsX script (int arrays in PlayerPrefs): an array is kept as one comma-joined string.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values.Select(v => v.ToString(CultureInfo.InvariantCulture))));
	}

	// The stored array, else a new one of defaultSize filled with defaultValue.
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key)) return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
		string s = PlayerPrefs.GetString(key);
		if (s.Length == 0) return new int[0];
		return s.Split(',').Select(v => int.Parse(v, CultureInfo.InvariantCulture)).ToArray();
	}
}
