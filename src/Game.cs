/*
 * Routes player input to the GameBoard component on the same GameObject. Each on-screen button
 * handler plays the "Click" sound and a 50 ms vibration when those settings allow, then forwards
 * to the matching board method. Update polls the numeric keypad and Escape for the same actions.
 * Board is only fetched in Start, so every handler relies on Start having run first.
 */
using UnityEngine;

public class Game : MonoBehaviour 
{
	GameBoard Board;
	
	[Header("Links")]
	public GameObject PauseMenu;
	
	/// <summary>
	/// Counts presses of the cheat switch and is reset to 0 each time it reaches 10 and the mode
	/// toggles.
	/// </summary>
	private int CheatCounter;
	
	void Start()
	{
		//Сделейм игрушку Always ON.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		//Обратимся к игровой доске 
		Board = this.gameObject.GetComponent<GameBoard>();
	}

	void Update () 
	{
		ControlGame();
	}
	
	public void PushCheatSwitch()
	{
		CheatCounter++;
		
		// With CheatMode off, the tenth press turns it on and shows RabbitBell0. Resetting the
		// counter to 0 stops the check below from also firing on the same press, so ten more
		// presses turn the mode back off.
		if (CheatCounter == 10 && GameSettings.Current.CheatMode == false)
		{
			Board.RabbitBell0.SetActive(true);
			GameSettings.Current.CheatMode = true;
			CheatCounter = 0;
		}

		if (CheatCounter == 10 && GameSettings.Current.CheatMode == true)
		{
			Board.RabbitBell0.SetActive(false);
			GameSettings.Current.CheatMode = false;
			CheatCounter = 0;
		}
		return;
	}

	public void PushRightBtnUp()
	{
		if (Sound.IsEnabled())
		{
			GameObject.Find("Click").audio.Play();
		}

		if (Vibro.IsEnabled())
		{
			Vibration.Vibrate(50);
		}
		
		Board.ClickRightButtonUp();
		return;
	}

	public void PushRightBtnDown()
	{
		if (Sound.IsEnabled())
		{
			GameObject.Find("Click").audio.Play();
		}

		if (Vibro.IsEnabled())
		{
			Vibration.Vibrate(50);
		}
		
		Board.ClickRightButtonDown();
		return;
	}
	
	public void PushLeftBtnUp()
	{
		if (Sound.IsEnabled())
		{
			GameObject.Find("Click").audio.Play();
		}

		if (Vibro.IsEnabled())
		{
			Vibration.Vibrate(50);
		}
		
		Board.ClickLeftButtonUp();
		return;
	}

	public void PushLeftBtnDown()
	{
		if (Sound.IsEnabled())
		{
			GameObject.Find("Click").audio.Play();
		}

		if (Vibro.IsEnabled())
		{
			Vibration.Vibrate(50);
		}
		
		Board.ClickLeftButtonDown();
		return;
	}
	
	public void PushButtonGameA()
	{
		if (Sound.IsEnabled())
		{
			GameObject.Find("Click").audio.Play();
		}

		if (Vibro.IsEnabled())
		{
			Vibration.Vibrate(50);
		}
		
		Board.ClickGameAButton();
		
		// Starting game A or B also closes the pause menu if it is open.
		if (PauseMenu.activeInHierarchy)
		{
			PauseMenu.SetActive(false);
		}
		return;
	}
	
	public void PushButtonGameB()
	{
		if (Sound.IsEnabled())
		{
			GameObject.Find("Click").audio.Play();
		}

		if (Vibro.IsEnabled())
		{
			Vibration.Vibrate(50);
		}
		
		Board.ClickGameBButton();
		
		if (PauseMenu.activeInHierarchy)
		{
			PauseMenu.SetActive(false);
		}
		return;
	}
	
	public void PushMenuButton()
	{
		if (Sound.IsEnabled())
		{
			GameObject.Find("Click").audio.Play();
		}

		if (Vibro.IsEnabled())
		{
			Vibration.Vibrate(50);
		}
		
		Board.ClickMenuButton();
		return;
	}
	
	public void ControlGame()
	{
		if (Input.GetKeyDown(KeyCode.Keypad4))
		{
			Board.ClickLeftButtonUp();
		}

		if (Input.GetKeyDown(KeyCode.Keypad1))
		{
			Board.ClickLeftButtonDown();
		}
		
		if (Input.GetKeyDown(KeyCode.Keypad6))
		{
			Board.ClickRightButtonUp();
		}
		
		if (Input.GetKeyDown(KeyCode.Keypad3))
		{
			Board.ClickRightButtonDown();
		}
		
		// Escape opens the menu only while no egg-break, chicken or add-lives animation is
		// running. Its release is always passed on to UnClickPauseButtonFromKeyboard.
		if (Input.GetKeyDown(KeyCode.Escape) && 
		    Board.EggBrokeAnimationActive == false &&
		    Board.ChickenAnimationActive == false &&
		    Board.AddLivesAnimationActive == false)
		{
			Board.ClickMenuButton();
		}

		if (Input.GetKeyUp(KeyCode.Escape)) 
		{
			Board.UnClickPauseButtonFromKeyboard();
		}
	}
}
