/*
 * Picks the game's language from the device's system language, through a static call that needs no
 * instance.
 */
using UnityEngine;

public enum Languages {Russian, Ukrainian, Belarusian, English};

public class Localisation : MonoBehaviour 
{
	// Язык системы; все прочие языки - английский.
	public static Languages GetCurrentLanguage()
	{
		Languages CurrentLanguage = Languages.English;
		
		// The three checks cannot overlap, so at most one of them replaces the English default.
		if (Application.systemLanguage == SystemLanguage.Russian)
		{
			CurrentLanguage = Languages.Russian;
		}
		
		if (Application.systemLanguage == SystemLanguage.Ukrainian)
		{
			CurrentLanguage = Languages.Ukrainian;
		}
		
		if (Application.systemLanguage == SystemLanguage.Belarusian)
		{
			CurrentLanguage = Languages.Belarusian;
		}
		return CurrentLanguage;
	}
}
