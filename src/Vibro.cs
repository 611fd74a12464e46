/*
 * Static switches for vibration, stored in PlayerPrefs under VibroEnabled; a missing key reads as
 * 0, which means off.
 */
using UnityEngine;

public class Vibro : MonoBehaviour 
{
	public static void Enable()
	{
		PlayerPrefs.SetInt("VibroEnabled", 1);
	}
	
	public static void Disable()
	{
		PlayerPrefs.SetInt("VibroEnabled", 0);
	}
	
	public static bool IsEnabled()
	{
		return PlayerPrefs.GetInt("VibroEnabled") == 1;
	}
}
