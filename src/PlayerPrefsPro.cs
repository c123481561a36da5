using UnityEngine;

/// <summary>
/// Bool arrays in PlayerPrefs, one character a value: '1' true, '0' false.
/// </summary>
public class PlayerPrefsPro {

	public static bool[] GetBoolArray (string key) {
		return System.Array.ConvertAll (PlayerPrefs.GetString (key).ToCharArray (), c => c == '1');
	}

	public static void SetBoolArray (string key, bool[] values) {
		PlayerPrefs.SetString (key, new string (System.Array.ConvertAll (values, v => v ? '1' : '0')));
	}
}
