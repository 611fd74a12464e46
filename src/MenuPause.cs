/*
 * Drives the pause menu. On each enable it saves the high score and syncs which buttons are
 * visible. Its handlers start or resume a game, toggle sound, vibration and big screen, or leave
 * for the Menu scene. Start caches the GameBoard and BigScreenControl from Scripts and picks the
 * Russian or English label set once. Every handler first gives click and vibration feedback
 * through VibroAndClick.
 */
using UnityEngine;

public class MenuPause : MonoBehaviour 
{
    #region Buttons
    [Header("Buttons")]
	public GameObject GameAButton;
	public GameObject GameBButton;
	public GameObject ContinueButton;
	public GameObject ExitToMenuButton;
    public GameObject SfxOnButton;
	public GameObject SfxOffButton;
    public GameObject VibroOnButton;
	public GameObject VibroOffButton;
	public GameObject BigScreenOnButton;
	public GameObject BigScreenOffButton;
    #endregion

    #region Localised Graphic
    // RU-EN
    [Header("Localised Graphic")]
    public GameObject MenuPauseHeaderRU;
    public GameObject MenuPauseHeaderEN;
    public GameObject ContinueRU;
    public GameObject ContinueEN;
    public GameObject GameARU;
    public GameObject GameAEN;
    public GameObject GameBRU;
    public GameObject GameBEN;   
    public GameObject SfxOnRU;
    public GameObject SfxOnEN;
    public GameObject SfxOffRU;
    public GameObject SfxOffEN;
    public GameObject VibroOnRU;
    public GameObject VibroOnEN;
    public GameObject VibroOffRU;
    public GameObject VibroOffEN;
    public GameObject BigScreenOnRU;
    public GameObject BigScreenOnEN;
    public GameObject BigScreenOffRU;
    public GameObject BigScreenOffEN;
    public GameObject ExitToMenuRU;
    public GameObject ExitToMenuEN;
    #endregion

    #region Links
    // Ссылки
    [Header("Links")]
    public GameObject Scripts;
    public GameObject LoadingScreen;
    #endregion

    #region Support
    /// <summary>
    /// Cached once in Start; the game A, game B and big-screen handlers rely on them.
    /// </summary>
    GameBoard Board;
    BigScreenControl BigScreenControl;
    #endregion
	
	void Start () 
	{
		Board = Scripts.GetComponent<GameBoard>();
        BigScreenControl = Scripts.GetComponent<BigScreenControl>();
		LocaliseMenu();
	}
	
	/// <summary>
	/// Runs each time the menu object is activated, so the buttons reflect settings changed
	/// elsewhere; on the first activation it runs before Start.
	/// </summary>
	void OnEnable()
	{
		HiScores.SaveHiScore();

		ShowContinueOrStartGame();
		SetSoundState();
        SetVibroState();
        SetBigScreenState();
	}

	// расставляем надписи на языке
	void LocaliseMenu()
    {
        // Russian, Ukrainian and Belarusian get the RU graphics and every other language gets EN,
        // which leaves exactly one copy of each label active.
        if(Localisation.GetCurrentLanguage() == Languages.Russian ||
           Localisation.GetCurrentLanguage() == Languages.Ukrainian ||
           Localisation.GetCurrentLanguage() == Languages.Belarusian)
        {
            // RU                      
            MenuPauseHeaderRU.SetActive(true);
            ContinueRU.SetActive(true);
            GameARU.SetActive(true);
            GameBRU.SetActive(true);
            SfxOnRU.SetActive(true);
            SfxOffRU.SetActive(true);
            VibroOnRU.SetActive(true);
            VibroOffRU.SetActive(true);
            BigScreenOnRU.SetActive(true);
            BigScreenOffRU.SetActive(true);
            ExitToMenuRU.SetActive(true);
   
            // EN                     
            MenuPauseHeaderEN.SetActive(false);
            ContinueEN.SetActive(false);
            GameAEN.SetActive(false);
            GameBEN.SetActive(false);
            SfxOnEN.SetActive(false);
            SfxOffEN.SetActive(false);
            VibroOnEN.SetActive(false);
            VibroOffEN.SetActive(false);
            BigScreenOnEN.SetActive(false);
            BigScreenOffEN.SetActive(false);
            ExitToMenuEN.SetActive(false);
        }
        else
        {
            // RU                      
            MenuPauseHeaderRU.SetActive(false);
            ContinueRU.SetActive(false);
            GameARU.SetActive(false);
            GameBRU.SetActive(false);
            SfxOnRU.SetActive(false);
            SfxOffRU.SetActive(false);
            VibroOnRU.SetActive(false);
            VibroOffRU.SetActive(false);
            BigScreenOnRU.SetActive(false);
            BigScreenOffRU.SetActive(false);
            ExitToMenuRU.SetActive(false);
   
            // EN                     
            MenuPauseHeaderEN.SetActive(true);
            ContinueEN.SetActive(true);
            GameAEN.SetActive(true);
            GameBEN.SetActive(true);
            SfxOnEN.SetActive(true);
            SfxOffEN.SetActive(true);
            VibroOnEN.SetActive(true);
            VibroOffEN.SetActive(true);
            BigScreenOnEN.SetActive(true);
            BigScreenOffEN.SetActive(true);
            ExitToMenuEN.SetActive(true);
        }
    }
	
	void ShowContinueOrStartGame()
	{
		// With no game running the menu offers Game A and Game B; during a game it offers only
		// Continue.
		if(GameSettings.Current.GameOn == false)
		{
			GameAButton.SetActive(true);
			GameBButton.SetActive(true);
			ContinueButton.SetActive(false);
		}
		else
		{
			GameAButton.SetActive(false);
			GameBButton.SetActive(false);
			ContinueButton.SetActive(true);
		}
	}
	
	/// <summary>
	/// Each toggle shows one button of a pair: the On button while the setting is enabled, the Off
	/// button otherwise.
	/// </summary>
	void SetSoundState()
    {
		if(Sound.IsEnabled() == true)
        {
			SfxOnButton.SetActive(true);
			SfxOffButton.SetActive(false);
		}
		else
        {
			SfxOnButton.SetActive(false);
			SfxOffButton.SetActive(true);
		}
	}

    void SetVibroState()
    {
        if (Vibro.IsEnabled() == true)
        {
            VibroOnButton.SetActive(true);
            VibroOffButton.SetActive(false);
        }
        else
        {
            VibroOnButton.SetActive(false);
            VibroOffButton.SetActive(true);
        }
    }

    void SetBigScreenState()
    {
        if (BigScreen.IsEnabled() == true)
        {
            BigScreenOnButton.SetActive(true);
            BigScreenOffButton.SetActive(false);
        }
        else
        {
            BigScreenOnButton.SetActive(false);
            BigScreenOffButton.SetActive(true);
        }
    }

    /// <summary>
    /// The menu hides itself before handing the game start to the board.
    /// </summary>
    public void PushGameAButton()
    {
        VibroAndClick();

        gameObject.SetActive(false);
        Board.ClickGameAButton();
    }
	
	public void PushGameBButton()
    {
        VibroAndClick();

        gameObject.SetActive(false);
        Board.ClickGameBButton();
    }

    /// <summary>
    /// Clearing GamePause lets GrooveClass.Turn step the grooves again.
    /// </summary>
    public void PushContinueButton()
    {
        VibroAndClick();

        gameObject.SetActive(false);
        GameSettings.Current.GamePause = false;
    }

    /// <summary>
    /// The On button is visible while sound is enabled, so pressing it disables sound.
    /// VibroAndClick runs first, so turning sound off still plays a click, while turning it on from
    /// the Off button plays none.
    /// </summary>
    public void PushSfxOnButton()
    {
        VibroAndClick();

        Sound.Disable();
        SfxOffButton.SetActive(true);
        SfxOnButton.SetActive(false);
    }

	public void PushSfxOffButton()
    {
        VibroAndClick();

        Sound.Enable();
        SfxOffButton.SetActive(false);
        SfxOnButton.SetActive(true);
    }

    /// <summary>
    /// Vibration runs before Vibro.Disable, so turning vibration off still buzzes once.
    /// </summary>
    public void PushVibroOnButton()
    {
        VibroAndClick();

        Vibro.Disable();
        VibroOffButton.SetActive(true);
        VibroOnButton.SetActive(false);
    }

    public void PushVibroOffButton()
    {
        VibroAndClick();

        Vibro.Enable();
        VibroOffButton.SetActive(false);
        VibroOnButton.SetActive(true);
    }

    /// <summary>
    /// Besides storing the setting, this switches the layout at once through BigScreenControl, and
    /// the Off handler below does the reverse.
    /// </summary>
    public void PushBigScreenOnButton()
    {
        VibroAndClick();

        BigScreen.Disable();
        BigScreenControl.SetNormalScreen();
        BigScreenOffButton.SetActive(true);
        BigScreenOnButton.SetActive(false);
    }

    public void PushBigScreenOffButton()
    {
        VibroAndClick();

        BigScreen.Enable();
        BigScreenControl.SetBigScreen();
        BigScreenOffButton.SetActive(false);
        BigScreenOnButton.SetActive(true);
    }

    public void PushExitToMenuButton()
    {
        VibroAndClick();

        // The loading screen is activated before the Menu scene load is requested.
        LoadingScreen.SetActive(true);
        Application.LoadLevel("Menu");
    }
	
    /// <summary>
    /// Shared button feedback: plays the scene object named Click when sound is on, and passes 50
    /// to Vibration.Vibrate when vibration is on.
    /// </summary>
    private void VibroAndClick()
    {
        if (Sound.IsEnabled())
            GameObject.Find("Click").audio.Play();
        if (Vibro.IsEnabled())
            Vibration.Vibrate(50);
    }

}
