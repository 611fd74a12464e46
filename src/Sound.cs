/*
 * Static switches for game sound, whose state lives in GameSettings.Current.GameSound rather than
 * here.
 */
using UnityEngine;

public class Sound : MonoBehaviour 
{
	public static void Enable()
	{
		GameSettings.Current.GameSound = true;
	}
	
	public static void Disable()
	{
		GameSettings.Current.GameSound = false;
	}
	
	public static bool IsEnabled()
	{
		return GameSettings.Current.GameSound;
	}
}
