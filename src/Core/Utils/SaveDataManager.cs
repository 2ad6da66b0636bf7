/*
 * Keeps booleans as PlayerPrefs ints, 1 or 0; a missing key reads as false.
 */
using UnityEngine;

namespace Core.Utils
{
	public static class SaveDataManager
	{
		public static bool GetBool(string key)
		{
			return PlayerPrefs.GetInt(key) != 0;
		}

		public static void SetBool(string key, bool value)
		{
			PlayerPrefs.SetInt(key, value ? 1 : 0);
		}
	}
}
