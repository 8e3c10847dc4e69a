// Stand-in for the PlayerPrefsX script (array preferences on top of PlayerPrefs): only the bool and
// int arrays src uses. Each array is kept in UnityEngine.PlayerPrefs as one comma-separated string
// ("1,0,1" for bools). src/PlayerPrefs.cs declares a global PlayerPrefs, so Unity's is named in full.
using System;
using System.Globalization;

public static class PlayerPrefsX
{
	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
	{
		int[] stored = Read(key);
		if (stored == null)
			return Filled(defaultValue, defaultSize);
		return Array.ConvertAll(stored, v => v != 0);
	}

	public static void SetBoolArray(string key, bool[] boolArray)
	{
		Write(key, Array.ConvertAll(boolArray, b => b ? 1 : 0));
	}

	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		return Read(key) ?? Filled(defaultValue, defaultSize);
	}

	public static void SetIntArray(string key, int[] intArray)
	{
		Write(key, intArray);
	}

	static T[] Filled<T>(T value, int size)
	{
		var array = new T[Math.Max(size, 0)];
		Array.Fill(array, value);
		return array;
	}

	static int[] Read(string key)
	{
		if (!UnityEngine.PlayerPrefs.HasKey(key))
			return null;
		string text = UnityEngine.PlayerPrefs.GetString(key);
		if (string.IsNullOrEmpty(text))
			return new int[0];
		return Array.ConvertAll(text.Split(','), v => int.Parse(v, CultureInfo.InvariantCulture));
	}

	static void Write(string key, int[] values)
	{
		UnityEngine.PlayerPrefs.SetString(key, string.Join(",", Array.ConvertAll(values, v => v.ToString(CultureInfo.InvariantCulture))));
	}
}
