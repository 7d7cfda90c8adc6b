/*
 * Stores booleans in PlayerPrefs as the integers 1 and 0.
 */
using UnityEngine;
public class PlayerPrefsX
{
	public static void SetBool(string name,bool booleanValue )
	{
		PlayerPrefs.SetInt(name,  booleanValue ? 1 : 0 );
	}
	public static bool GetBool(string name)
	{
		// A missing key reads as 0, so this returns false.
		return PlayerPrefs.GetInt(name)  == 1;
	}
	
	public static bool GetBool( string name, bool defaultValue)
	{
		// Only this overload tells a missing key apart from a stored false.
		if(PlayerPrefs.HasKey(name))
		{
			return GetBool (name);
		}
		return defaultValue;
	}
}
