// Stand-in for PlayerPrefsX, the community script that keeps arrays in PlayerPrefs:
// each array is kept as a JSON string under its own key; an unknown key gives an empty array.
using System.Text.Json;
using UnityEngine;

public class PlayerPrefsX : MonoBehaviour
{
	public static int[] GetIntArray(string key) => Get<int>(key);

	public static void SetIntArray(string key, int[] intArray) => PlayerPrefs.SetString(key, JsonSerializer.Serialize(intArray));

	public static string[] GetStringArray(string key) => Get<string>(key);

	public static void SetStringArray(string key, string[] stringArray) => PlayerPrefs.SetString(key, JsonSerializer.Serialize(stringArray));

	static T[] Get<T>(string key) => PlayerPrefs.HasKey(key) ? JsonSerializer.Deserialize<T[]>(PlayerPrefs.GetString(key)) : new T[0];
}
