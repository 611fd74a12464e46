/*
 * Runs at startup: counts the launch for the rate prompt, records the device language in
 * GameSettings, shows the RU or EN splash, and loads the "Menu" scene after 3.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour 
{
	public GameObject SplashRU;
	public GameObject SplashEN;

	void Start ()
	{
		RateMessageControl.IncreaseGameLaunchCount();
		LanguageDetect();
		ShowSplashByLanguage();
		StartCoroutine( ShowLogosAndLoadGame() );
		return;
	}
	
	IEnumerator ShowLogosAndLoadGame() 
	{
		yield return new WaitForSeconds(3.5f);
		Application.LoadLevel("Menu");
	}
	
	private void ShowSplashByLanguage()
	{
		if (Application.systemLanguage == SystemLanguage.Russian || 
		    Application.systemLanguage == SystemLanguage.Ukrainian || 
		    Application.systemLanguage == SystemLanguage.Belarusian)
		{
			SplashRU.SetActive(true);	
			SplashEN.SetActive(false);
		}
		else 
		{
			SplashRU.SetActive(false);	
			SplashEN.SetActive(true);
		}
		return;
	}
	
	private void LanguageDetect()
	{
		string CurrentLanguage;
		
		// Asks Java's default Locale for its language name written in US English, so a Russian
		// device yields "Russian" whatever its display language. Every other result, including
		// Ukrainian and Belarusian, is stored as "English".
		AndroidJavaClass localeClass = new AndroidJavaClass("java/util/Locale");
		AndroidJavaObject defaultLocale = localeClass.CallStatic<AndroidJavaObject>("getDefault");
		AndroidJavaObject USLocale = localeClass.GetStatic<AndroidJavaObject>("US");
		CurrentLanguage = defaultLocale.Call<string>("getDisplayLanguage", USLocale);
		
		if (CurrentLanguage == "Russian")
		{
			GameSettings.Current.Language = "Russian";
		}
		else
		{ 
			GameSettings.Current.Language = "English";
		}
		return;
	}
}
