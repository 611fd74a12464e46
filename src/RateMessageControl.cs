/*
 * On Start, shows the rate prompt if the game is not yet rated and the persisted launch count is
 * exactly 3, 10 or 20. Splash raises that count through IncreaseGameLaunchCount on each start.
 */
using UnityEngine;

public class RateMessageControl : MonoBehaviour 
{
	public GameObject RateMessage;
	
	void Start () 
	{
		CheckRateLoad();
		return;
	}

	public static void SetRatedStatus()
	{
		PlayerPrefs.SetInt("GameIsRated", 1);	
	}
	
	public static void IncreaseGameLaunchCount()
	{
		PlayerPrefs.SetInt("GameLaunch", PlayerPrefs.GetInt("GameLaunch") + 1);
		return;
	}
	
	private void CheckRateLoad()
	{
		if (GameIsRated() == false)
		{
			// The checks need exact matches, so counts such as 4 or 21 show nothing, and after
			// launch 20 the prompt never appears again.
			if (GetGameLaunchCount() == 3)
			{
				RateMessage.SetActive(true);
			}
			
			if (GetGameLaunchCount() == 10)
			{
				RateMessage.SetActive(true);
			}
			
			if (GetGameLaunchCount() == 20)
			{
				RateMessage.SetActive(true);
			}
		}
		return;
	}

	private int GetGameLaunchCount()
	{
		return PlayerPrefs.GetInt("GameLaunch");	
	}
	
	private bool GameIsRated()
	{
		bool IsRated = false;
		if (PlayerPrefs.GetInt("GameIsRated") == 1)
		{
			IsRated = true;
		}
		return IsRated;
	}
}
