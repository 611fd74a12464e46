/*
 * Persists a big-screen on/off flag in PlayerPrefs under "BigScreenEnabled" and caches it in the
 * static State. Enable and Disable write both the pref and the cache. IsEnabled reads the pref
 * only while State is still Undefine, so it is read at most once per run.
 */
using UnityEngine;

public class BigScreen : MonoBehaviour 
{
	public enum BigScreenState {Disabled, Enabled, Undefine};
	
	private static BigScreenState State = BigScreenState.Undefine;
	
	public static void Enable()
	{
		PlayerPrefs.SetInt("BigScreenEnabled", 1);
		State = BigScreenState.Enabled;
	}
	
	public static void Disable()
	{
		PlayerPrefs.SetInt("BigScreenEnabled", 0);
		State = BigScreenState.Disabled;
	}
	
	public static bool IsEnabled()
	{
		bool IsEnabled = false;
		if (State == BigScreenState.Undefine)
		{
			LoadBigScreenSetting();
		}
		
		if (State == BigScreenState.Enabled)
		{
			IsEnabled = true;
		}
		
		if (State == BigScreenState.Disabled)
		{
			IsEnabled = false;
		}
		return IsEnabled;
	}

	private static void LoadBigScreenSetting()
	{
		// A missing key is written as 0, so the first launch defaults to the normal screen.
		if (PlayerPrefs.HasKey("BigScreenEnabled") == false)
		{
			PlayerPrefs.SetInt("BigScreenEnabled", 0);
			State = BigScreenState.Disabled;
		}
		else 
		{
			if (PlayerPrefs.GetInt("BigScreenEnabled") == 1)
			{
				State = BigScreenState.Enabled;	
			}
			else 
			{
				State = BigScreenState.Disabled;
			}
		}
	}
}
