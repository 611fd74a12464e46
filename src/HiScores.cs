/*
 * Stores and shows the best scores for game types A and B in two PlayerPrefs keys. Start fills two
 * Text labels, and a missing key reads as 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class HiScores : MonoBehaviour
{
	public GameObject HiScoresGameA;
	public GameObject HiScoresGameB;
	
	void Start ()
	{
		HiScoresGameA.GetComponent<Text>().text = PlayerPrefs.GetInt("HighScoresInGameA").ToString();
		HiScoresGameB.GetComponent<Text>().text = PlayerPrefs.GetInt("HighScoresInGameB").ToString();
	}
	
	public static void SaveHiScore()
	{
		if (GameSettings.Current.CurrentGameType == "A")
		{
			// The saved value is GameScore plus 1000 per GameCountForHiScore; for example, a score
			// of 340 with a count of 2 saves 2340. A game type other than "A" or "B" saves
			// nothing.
			HiScores.SetNewScoreInGameA(GameSettings.Current.GameScore + (GameSettings.Current.GameCountForHiScore * 1000));	
		}
		
		if (GameSettings.Current.CurrentGameType == "B")
		{
			HiScores.SetNewScoreInGameB(GameSettings.Current.GameScore + (GameSettings.Current.GameCountForHiScore * 1000));	
		}
		return;
	}

	public static void SetNewScoreInGameA(int Scores)
	{
		Debug.Log("Scores: " + Scores);
		Debug.Log("ScoresInPlayerPrefs: " + PlayerPrefs.GetInt("HighScoresInGameA"));

		// Only a strictly higher score overwrites the stored one.
		if (Scores > PlayerPrefs.GetInt("HighScoresInGameA"))
		{
			PlayerPrefs.SetInt("HighScoresInGameA", Scores);
		}
		return;
	}
	
	public static void SetNewScoreInGameB(int Scores)
	{
		Debug.Log("Scores: " + Scores);
		Debug.Log("ScoresInPlayerPrefs: " + PlayerPrefs.GetInt("HighScoresInGameB"));
		
		if (Scores > PlayerPrefs.GetInt("HighScoresInGameB"))
		{
			PlayerPrefs.SetInt("HighScoresInGameB", Scores);
		}
		return;
	}
}
