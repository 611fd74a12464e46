/*
 * On Start, shows one set of menu graphics and hides the other according to the current language.
 * Russian, Ukrainian and Belarusian activate every RU object and deactivate every EN object; any
 * other language does the opposite. As a result, exactly one object of each pair ends up active:
 * logo, play button, exit text, two hi-score headers and two game headers.
 */
using UnityEngine;

public class MenuLocalise : MonoBehaviour 
{
	public GameObject LogoRu;
	public GameObject LogoEn;

	public GameObject PlayRu;
	public GameObject PlayEn;
	
	public GameObject WantExitTextRu;
	public GameObject WantExitTextEn;
	
	/// <summary>
	/// The RU and EN header sets mirror each other, and each RU header's EN counterpart is always
	/// set to the opposite state.
	/// </summary>
	public GameObject HiScoresGameAHeaderRU;
	public GameObject HiScoresGameBHeaderRU;
	public GameObject GameAHeaderRU;
	public GameObject GameBHeaderRU;

	public GameObject HiScoresGameAHeaderEN;
	public GameObject HiScoresGameBHeaderEN;
	public GameObject GameAHeaderEN;
	public GameObject GameBHeaderEN;
	
	private void Start()
	{
		if (Localisation.GetCurrentLanguage() == Languages.Russian ||
		    Localisation.GetCurrentLanguage() == Languages.Ukrainian ||
		    Localisation.GetCurrentLanguage() == Languages.Belarusian)
		{
			LogoRu.SetActive(true);
			PlayRu.SetActive(true);
			WantExitTextRu.SetActive(true);
			
			HiScoresGameAHeaderRU.SetActive(true);
			HiScoresGameBHeaderRU.SetActive(true);
			GameAHeaderRU.SetActive(true);
			GameBHeaderRU.SetActive(true);

			LogoEn.SetActive(false);
			PlayEn.SetActive(false);
			WantExitTextEn.SetActive(false);

			HiScoresGameAHeaderEN.SetActive(false);
			HiScoresGameBHeaderEN.SetActive(false);
			GameAHeaderEN.SetActive(false);
			GameBHeaderEN.SetActive(false);
		}
		else 
		{
			LogoRu.SetActive(false);
			PlayRu.SetActive(false);
			WantExitTextRu.SetActive(false);

			HiScoresGameAHeaderRU.SetActive(false);
			HiScoresGameBHeaderRU.SetActive(false);
			GameAHeaderRU.SetActive(false);
			GameBHeaderRU.SetActive(false);
			
			LogoEn.SetActive(true);
			PlayEn.SetActive(true);
			WantExitTextEn.SetActive(true);

			HiScoresGameAHeaderEN.SetActive(true);
			HiScoresGameBHeaderEN.SetActive(true);
			GameAHeaderEN.SetActive(true);
			GameBHeaderEN.SetActive(true);
		}
	}
}
