/*
 * Drives the main menu. Escape shows the exit prompt. The play button plays its sound and press
 * animation, then loads the "Game" scene. Each game icon opens a store page through a market link.
 */
using UnityEngine;
using System.Collections;

public class MenuNavigate : MonoBehaviour 
{
	public GameObject PlayButton;
	
	public GameObject OceanIcon;
	public GameObject HunterIcon;
	public GameObject SeaBattleIcon;
	public GameObject BaldaIcon;
	public GameObject WolfColorIcon;
	public GameObject RetroGamesIcon;

	public GameObject SoundButton;
	public GameObject OtherGamesButton;

	public GameObject ButtonSound;
	public GameObject ExitMessage;
	
	public GameObject LoadingScreen;

	void Update ()
	{
	   	if (Input.GetKeyDown(KeyCode.Escape))
		{
			ExitMessage.SetActive(true);
		}	
	}

	public void PushPlayButton()
	{
		if (Sound.IsEnabled())
		{
			ButtonSound.audio.Play();
		}
		
		PlayButton.animation.Play("PushButton");
		// The 0.2 s wait inside the coroutine lets the "PushButton" animation play before the
		// loading screen appears and the scene load starts.
		StartCoroutine( PushPlayButtonCoroutine() );
		return;
	}
	
	IEnumerator PushPlayButtonCoroutine()
	{
		yield return new WaitForSeconds(0.2f);
		LoadingScreen.SetActive(true);
		Application.LoadLevel("Game");
	}
	
	public void PushOceanIcon()
	{
		Application.OpenURL("market://details?id=com.selretor.MysteriesOfTheOcean");
		return;
	}
	
	public void PushHunterIcon()
	{
		Application.OpenURL("market://details?id=com.selretor.Hunter");
		return;
	}
	
	public void PushSeaBattleIcon()
	{
		Application.OpenURL("market://details?id=com.selretor.SeaBattle");
		return;
	}
	
	public void PushBaldaIcon()
	{
		Application.OpenURL("market://details?id=com.Selretor.BaldaOnline");
		return;
	}
	
	public void PushWolfColorIcon()
	{
		Application.OpenURL("market://details?id=com.selretor.colorwolf");
		return;
	}
	
	public void PushRetroGamesIcon()
	{
		Application.OpenURL("market://details?id=com.Selretor.RealRetroGames");
		return;
	}

	/// <summary>
	/// Unlike the icon handlers, this opens a store search by publisher rather than a single app
	/// page.
	/// </summary>
	public void PushOtherGamesButton()
	{
		Application.OpenURL("market://search?q=pub:SYLADEX");
		return;
	}
}
