/*
 * Holds the egg state of four grooves, five slots each, and advances one groove per turn. Turn
 * first calls GenerateNewEgg, which may mark one pending egg. It then steps the groove chosen by
 * CurrentGroove, the game type and the life count. GrooveTurn scores or breaks the egg leaving
 * slot 4, shifts the rest, drops the pending egg into slot 0 and redraws that groove through
 * drawGroove. The GameBoard found on the Scripts object supplies the wolf position, score,
 * animations and egg objects.
 */
using UnityEngine;

public class GrooveClass
{
	GameBoard Board;
	/// <summary>
	/// Position in the turn cycle: 0 to 2 in game A and 0 to 3 in game B; Turn advances it and
	/// wraps it to 0 after the last groove.
	/// </summary>
	public int CurrentGroove;
	//новые яйца
	public int NewLeftUpEgg;
	public int NewLeftDownEgg;
	public int NewRightUpEgg;
	public int NewRightDownEgg;
	/// <summary>
	/// The reroll loop keeps the current pick different from the previous one; since PreviousNewEgg
	/// starts at 0, the very first pick is never 0.
	/// </summary>
	public int CurrentNewEgg;
	public int PreviousNewEgg;
	//яйца в желобах
	public int[] LeftUpGroove = new int[5];
	public int[] LeftDownGroove = new int[5];
	public int[] RightUpGroove = new int[5];
	public int[] RightDownGroove = new int[5];	

	/// <summary>
	/// Set to false by each GenerateNewEgg call, and back to true once a pending egg lands.
	/// </summary>
	public bool NewEggsCleared = true;
	
	public GrooveClass ()
	{
		// Requires a scene object named Scripts carrying a GameBoard, because the generation at
		// construction already reads Board.
		Board = GameObject.Find("Scripts").GetComponent<GameBoard>();

		GenerateNewEgg();
	}

	// считает сколько всего яиц на сцене
	// используется для вычисления нужно ли генерить новые яйца
	public int CountEggsOnStage()
	{
		int NumberOfEggs = 0;
		for (int i=0; i<5; i++)
		{
			NumberOfEggs += LeftUpGroove[i];
			NumberOfEggs += LeftDownGroove[i];
			NumberOfEggs += RightUpGroove[i];
			NumberOfEggs += RightDownGroove[i];
		}

		return NumberOfEggs;
	}

	/// <summary>
	/// The loop runs once, so this counts only slot 0 of each groove; GenerateNewEgg holds back new
	/// eggs while any groove still has an egg at its entry.
	/// </summary>
	public int CountEggsOnFirstPosition()
	{
		int NumberOfEggs = 0;
		for (int i=0; i<1; i++)
		{
			NumberOfEggs += LeftUpGroove[i];
			NumberOfEggs += LeftDownGroove[i];
			NumberOfEggs += RightUpGroove[i];
			NumberOfEggs += RightDownGroove[i];
		}
		
		return NumberOfEggs;
	}
	
	/// <summary>
	/// True while all grooves together hold fewer eggs than the board's target; for example, 3 eggs
	/// against a target of 4 allows another egg.
	/// </summary>
	public bool NewEggNeeded()
	{
		bool NeedNewEgg = false;
		
		if (CountEggsOnStage() < Board.CurrentEggOnScreenNeeded)
		{
			NeedNewEgg = true;
		}

		return NeedNewEgg;
	}

	/// <summary>
	/// Clears all four pending flags, not only the one that landed, so pending eggs left over from
	/// earlier calls are dropped too.
	/// </summary>
	public void ClearNewEggs()
	{
		NewLeftUpEgg = 0;
		NewLeftDownEgg = 0;
		NewRightUpEgg = 0;
		NewRightDownEgg = 0;
		
		NewEggsCleared = true;
	}
	
	//генерит новые яйца
	public void GenerateNewEgg()
	{
		// An egg is picked only when the grooves are short of the target and every entry slot is
		// empty.
		if (NewEggNeeded() == true && CountEggsOnFirstPosition() == 0)
		{
			// In game A only three grooves are in play, and LifeCount chooses which: 6 leaves out
			// left-down, 5 or 4 leaves out right-down, 3 or 2 leaves out left-up, and 1 or 0
			// leaves out right-up. These are the same three grooves Turn cycles through for that
			// life count, so every pending egg is reached within one cycle.
			if (GameSettings.Current.CurrentGameType == "A")
			{
				if(GameSettings.Current.LifeCount == 6)
				{
					do
					{
						// Unity's integer Random.Range excludes its upper bound, so this yields 0,
						// 1 or 2; the loop rerolls until the value differs from the last pick.
						CurrentNewEgg = Random.Range(0,3);
					}
					while (CurrentNewEgg == PreviousNewEgg);
					PreviousNewEgg = CurrentNewEgg;
						
					switch(CurrentNewEgg)
					{
						case 0: NewLeftUpEgg = 1;
								break;
						case 1: NewRightUpEgg = 1;
								break;
						case 2: NewRightDownEgg = 1;
								break;
					}
				}
		
				if(GameSettings.Current.LifeCount == 5 || GameSettings.Current.LifeCount == 4)
				{
					do
					{
						CurrentNewEgg = Random.Range(0,3);
					}
					while (CurrentNewEgg == PreviousNewEgg);
					PreviousNewEgg = CurrentNewEgg;
						
					switch(CurrentNewEgg)
					{
						case 0: NewLeftUpEgg = 1;
								break;
						case 1: NewLeftDownEgg = 1;
								break;
						case 2: NewRightUpEgg = 1;
								break;
					}
				}
		
				if(GameSettings.Current.LifeCount == 3 || GameSettings.Current.LifeCount == 2)
				{
					do
					{
						CurrentNewEgg = Random.Range(0,3);
					}
					while (CurrentNewEgg == PreviousNewEgg);
					PreviousNewEgg = CurrentNewEgg;
						
					switch(CurrentNewEgg)
					{
						case 0: NewLeftDownEgg = 1;
								break;
						case 1: NewRightUpEgg = 1;
								break;
						case 2: NewRightDownEgg = 1;
								break;
					}
				}
		
				if(GameSettings.Current.LifeCount == 1 || GameSettings.Current.LifeCount == 0)
				{
					do
					{
						CurrentNewEgg = Random.Range(0,3);
					}
					while (CurrentNewEgg == PreviousNewEgg);
					PreviousNewEgg = CurrentNewEgg;
						
					switch(CurrentNewEgg)
					{
						case 0: NewLeftUpEgg = 1;
								break;
						case 1: NewLeftDownEgg = 1;
								break;
						case 2: NewRightDownEgg = 1;
								break;
					}
				}
			}

			// Game B uses all four grooves: values 0 to 3 map to left-up, right-up, left-down and
			// right-down.
			if (GameSettings.Current.CurrentGameType == "B")
			{
				do
				{
					CurrentNewEgg = Random.Range(0,4);
				}
				while (CurrentNewEgg == PreviousNewEgg);
				PreviousNewEgg = CurrentNewEgg;
			
				switch(CurrentNewEgg)
				{
					case 0: NewLeftUpEgg = 1;
							break;
					case 1: NewRightUpEgg = 1;
							break;
					case 2: NewLeftDownEgg = 1;
							break;
					case 3: NewRightDownEgg = 1;
							break;
				}
			}
		}
		
		// Set on every call, whether or not an egg was picked.
		NewEggsCleared = false;
	}
	
	//сдвигает выбранный желоб
	public void Turn()
	{
		// Steps only while a game is running and not paused; the pause menu's Continue button
		// clears GamePause.
		if(GameSettings.Current.GamePause == false && GameSettings.Current.GameOn == true)
		{
			int i = 0;
			// The new egg is chosen before the step, so if the chosen groove is the one turned
			// now, the egg enters slot 0 in this same call.
			GenerateNewEgg();
			
			if (GameSettings.Current.CurrentGameType == "A")
			{
				// The life-count conditions exclude each other, so exactly one block runs per
				// call; it turns one groove and moves CurrentGroove on.
				if(GameSettings.Current.LifeCount == 6)
				{
					if (CurrentGroove == 0)
					{
						GrooveTurn(GroovePosition.LeftUp);
						// The sum is taken after the shift, so the groove's sound plays only while
						// it still holds an egg; the sound objects lu, ru, rd and ld are looked up
						// by name on each play.
						i = LeftUpGroove[0]+LeftUpGroove[1]+LeftUpGroove[2]+LeftUpGroove[3]+LeftUpGroove[4];
						if (i > 0)
						{
							 if (Sound.IsEnabled()) GameObject.Find("lu").audio.Play();
							 i = 0;
						}
						
						CurrentGroove ++;
					}
					else
						if (CurrentGroove == 1)
						{
							GrooveTurn(GroovePosition.RightUp);
							i = RightUpGroove[0]+RightUpGroove[1]+RightUpGroove[2]+RightUpGroove[3]+RightUpGroove[4];
							if (i > 0)
							{
								 if (Sound.IsEnabled()) GameObject.Find("ru").audio.Play();
								 i = 0;
							}
							
							CurrentGroove ++;
						}
						else
							if (CurrentGroove == 2)
							{
								GrooveTurn(GroovePosition.RightDown);
								i = RightDownGroove[0]+RightDownGroove[1]+RightDownGroove[2]+RightDownGroove[3]+RightDownGroove[4];
								if (i > 0)
								{
									 if (Sound.IsEnabled()) GameObject.Find("rd").audio.Play();
									 i = 0;
								}
								
								CurrentGroove = 0;
							}
				}
				
				if(GameSettings.Current.LifeCount == 5 || GameSettings.Current.LifeCount == 4)
				{
					if (CurrentGroove == 0)
					{
						GrooveTurn(GroovePosition.LeftUp);
						i = LeftUpGroove[0]+LeftUpGroove[1]+LeftUpGroove[2]+LeftUpGroove[3]+LeftUpGroove[4];
						if (i > 0)
						{
							 if (Sound.IsEnabled()) GameObject.Find("lu").audio.Play();
							 i = 0;
						}
						
						CurrentGroove ++;
					}
					else
						if (CurrentGroove == 1)
						{
							GrooveTurn(GroovePosition.RightUp);
							i = RightUpGroove[0]+RightUpGroove[1]+RightUpGroove[2]+RightUpGroove[3]+RightUpGroove[4];
							if (i > 0)
							{
								 if (Sound.IsEnabled()) GameObject.Find("ru").audio.Play();
								 i = 0;
							}
							
							CurrentGroove ++;
						}
						else
							if (CurrentGroove == 2)
							{
								GrooveTurn(GroovePosition.LeftDown);
								i = LeftDownGroove[0]+LeftDownGroove[1]+LeftDownGroove[2]+LeftDownGroove[3]+LeftDownGroove[4];
								if (i > 0)
								{
									 if (Sound.IsEnabled()) GameObject.Find("ld").audio.Play();
									 i = 0;
								}
								
								CurrentGroove = 0;
							}
				}
				
				if(GameSettings.Current.LifeCount == 3 || GameSettings.Current.LifeCount == 2)
				{
					if (CurrentGroove == 0)
					{
						GrooveTurn(GroovePosition.RightUp);
						i = RightUpGroove[0]+RightUpGroove[1]+RightUpGroove[2]+RightUpGroove[3]+RightUpGroove[4];
						if (i > 0)
						{
							 if (Sound.IsEnabled()) GameObject.Find("ru").audio.Play();
							 i = 0;
						}
						
						CurrentGroove ++;
					}
					else
						if (CurrentGroove == 1)
						{
							GrooveTurn(GroovePosition.LeftDown);
							i = LeftDownGroove[0]+LeftDownGroove[1]+LeftDownGroove[2]+LeftDownGroove[3]+LeftDownGroove[4];
							if (i > 0)
							{
								 if (Sound.IsEnabled()) GameObject.Find("ld").audio.Play();
								 i = 0;
							}
							
							CurrentGroove ++;
						}
						else
							if (CurrentGroove == 2)
							{
								GrooveTurn(GroovePosition.RightDown);
								i = RightDownGroove[0]+RightDownGroove[1]+RightDownGroove[2]+RightDownGroove[3]+RightDownGroove[4];
								if (i > 0)
								{
									if (Sound.IsEnabled()) GameObject.Find("rd").audio.Play();
									i = 0;
								}
								
								CurrentGroove = 0;
							}
				}
				
				if(GameSettings.Current.LifeCount == 1 || GameSettings.Current.LifeCount == 0)
				{
					if (CurrentGroove == 0)
					{
						GrooveTurn(GroovePosition.LeftUp);
						i = LeftUpGroove[0]+LeftUpGroove[1]+LeftUpGroove[2]+LeftUpGroove[3]+LeftUpGroove[4];
						if (i > 0)
						{
							 if (Sound.IsEnabled()) GameObject.Find("lu").audio.Play();
							 i = 0;
						}
						
						CurrentGroove ++;
					}
					else
						if (CurrentGroove == 1)
						{
							GrooveTurn(GroovePosition.LeftDown);
							i = LeftDownGroove[0]+LeftDownGroove[1]+LeftDownGroove[2]+LeftDownGroove[3]+LeftDownGroove[4];
							if (i > 0)
							{
								 if (Sound.IsEnabled()) GameObject.Find("ld").audio.Play();
								 i = 0;
							}
							
							CurrentGroove ++;
						}
						else
							if (CurrentGroove == 2)
							{
								GrooveTurn(GroovePosition.RightDown);
								i = RightDownGroove[0]+RightDownGroove[1]+RightDownGroove[2]+RightDownGroove[3]+RightDownGroove[4];
								if (i > 0)
								{
									if (Sound.IsEnabled()) GameObject.Find("rd").audio.Play();
									i = 0;
								}
								
								CurrentGroove = 0;
							}
				}
			}
			
			// Game B cycles left-up, right-up, left-down and right-down, with CurrentGroove
			// running from 0 to 3.
			if (GameSettings.Current.CurrentGameType == "B")
			{
				if (CurrentGroove == 0)
				{
					GrooveTurn(GroovePosition.LeftUp);
					i = LeftUpGroove[0]+LeftUpGroove[1]+LeftUpGroove[2]+LeftUpGroove[3]+LeftUpGroove[4];
					if (i > 0)
					{
						 if (Sound.IsEnabled()) GameObject.Find("lu").audio.Play();
						 i = 0;
					}
					
					CurrentGroove ++;
				}
				else
					if (CurrentGroove == 1)
					{
						GrooveTurn(GroovePosition.RightUp);
						i = RightUpGroove[0]+RightUpGroove[1]+RightUpGroove[2]+RightUpGroove[3]+RightUpGroove[4];
						if (i > 0)
						{
							 if (Sound.IsEnabled()) GameObject.Find("ru").audio.Play();
							 i = 0;
						}
						
						CurrentGroove ++;
					}
					else
						if (CurrentGroove == 2)
						{
							GrooveTurn(GroovePosition.LeftDown);
							i = LeftDownGroove[0]+LeftDownGroove[1]+LeftDownGroove[2]+LeftDownGroove[3]+LeftDownGroove[4];
							if (i > 0)
							{
								 if (Sound.IsEnabled()) GameObject.Find("ld").audio.Play();
								 i = 0;
							}
							
							CurrentGroove ++;
						}
						else
							if (CurrentGroove == 3)
							{
								GrooveTurn(GroovePosition.RightDown);
								i = RightDownGroove[0]+RightDownGroove[1]+RightDownGroove[2]+RightDownGroove[3]+RightDownGroove[4];
								if (i > 0)
								{
									if (Sound.IsEnabled()) GameObject.Find("rd").audio.Play();
									i = 0;
								}
								
								CurrentGroove = 0;
							}
			}
		}
	}
	
	//логика, один шаг по желобу
	public void GrooveTurn(GroovePosition position)
	{
		// для верхнего левого желоба
		if (position == GroovePosition.LeftUp)
		{
			// An egg in slot 4 leaves on this step. It is caught and scored when the wolf stands
			// at this groove. Otherwise it breaks on the side of the groove: the chicken animation
			// plays if the rabbit is visible, and the broken-egg animation plays if not.
			if (LeftUpGroove[4] != 0 && Board.wolf.CurrentPosition == WolfPosition.LeftUp)
			{
				Board.IncreaseScore(1);
			}
			else
				if(LeftUpGroove[4] != 0 && Board.wolf.CurrentPosition != WolfPosition.LeftUp)
					{
						Board.BrokenEggSide = "left";
						if(Board.RabbitVisible)
							Board.StartChickenAnimation();
						else
							Board.StartEggBrokeAnimation();
			}
			// Shifting from the far end moves each value exactly once; for example, [1,0,1,0,0]
			// becomes [p,1,0,1,0], where p is NewLeftUpEgg.
			LeftUpGroove[4] = LeftUpGroove[3];
			LeftUpGroove[3] = LeftUpGroove[2];
			LeftUpGroove[2] = LeftUpGroove[1];
			LeftUpGroove[1] = LeftUpGroove[0];
			LeftUpGroove[0] = NewLeftUpEgg;
			// Once the pending egg has landed, the flags are cleared so the egg is not placed
			// again on the next turn.
			if(LeftUpGroove[0] == 1)
				ClearNewEggs();
		}
		
		// для нижнего левого желоба
		if (position == GroovePosition.LeftDown)
		{
			if (LeftDownGroove[4] != 0 && Board.wolf.CurrentPosition == WolfPosition.LeftDown)
			{
				Board.IncreaseScore(1);
			} else
				if(LeftDownGroove[4] != 0 && Board.wolf.CurrentPosition != WolfPosition.LeftDown)
					{
						Board.BrokenEggSide = "left";
						if(Board.RabbitVisible)
							Board.StartChickenAnimation();
						else
							Board.StartEggBrokeAnimation();
					}
			LeftDownGroove[4] = LeftDownGroove[3];
			LeftDownGroove[3] = LeftDownGroove[2];
			LeftDownGroove[2] = LeftDownGroove[1];
			LeftDownGroove[1] = LeftDownGroove[0];
			LeftDownGroove[0] = NewLeftDownEgg;
			if(LeftDownGroove[0] == 1)
				ClearNewEggs();
		}
		
		// для верхнего правого желоба
		if (position == GroovePosition.RightUp)
		{
			if (RightUpGroove[4] != 0 && Board.wolf.CurrentPosition == WolfPosition.RightUp)
			{
				Board.IncreaseScore(1);
			} else
				if(RightUpGroove[4] != 0 && Board.wolf.CurrentPosition != WolfPosition.RightUp)
					{
						Board.BrokenEggSide = "right";
						if(Board.RabbitVisible)
							Board.StartChickenAnimation();
						else
							Board.StartEggBrokeAnimation();
					}
			RightUpGroove[4] = RightUpGroove[3];
			RightUpGroove[3] = RightUpGroove[2];
			RightUpGroove[2] = RightUpGroove[1];
			RightUpGroove[1] = RightUpGroove[0];
			RightUpGroove[0] = NewRightUpEgg;
			if(RightUpGroove[0] == 1)
				ClearNewEggs();
		}
		
		// для нижнего правого желоба
		if (position == GroovePosition.RightDown)
		{
			if (RightDownGroove[4] != 0 && Board.wolf.CurrentPosition == WolfPosition.RightDown)
			{
				Board.IncreaseScore(1);
			} else
				if(RightDownGroove[4] != 0 && Board.wolf.CurrentPosition != WolfPosition.RightDown)
					{
						Board.BrokenEggSide = "right";
						if(Board.RabbitVisible)
							Board.StartChickenAnimation();
						else
							Board.StartEggBrokeAnimation();
					}
			RightDownGroove[4] = RightDownGroove[3];
			RightDownGroove[3] = RightDownGroove[2];
			RightDownGroove[2] = RightDownGroove[1];
			RightDownGroove[1] = RightDownGroove[0];
			RightDownGroove[0] = NewRightDownEgg;
			if(RightDownGroove[0] == 1)
				ClearNewEggs();
		}
		// Only the groove that was stepped is redrawn.
		drawGroove(position);
	}
	
	//рисует яйца в желобах
	public void drawGroove(GroovePosition position)
	{
		// перебираем и выводим верхний левый желоб
		if(position == GroovePosition.LeftUp)
		{
			// Each egg object is switched off, then on again if its slot holds 1, so
			// Board.LeftUpEggs needs at least five entries in slot order.
			for (int i = 0; i < 5; i++)
			{
				Board.LeftUpEggs[i].SetActive(false);
				if (LeftUpGroove[i] == 1)
				{
					Board.LeftUpEggs[i].SetActive(true);
				}
			}
		}
		
		// перебираем и выводим нижний левый желоб
		if(position == GroovePosition.LeftDown)
		{
			for (int i = 0; i < 5; i++)
			{
				Board.LeftDownEggs[i].SetActive(false);
				if (LeftDownGroove[i] == 1)
				{
					Board.LeftDownEggs[i].SetActive(true);
				}
			}
		}
		
		// перебираем и выводим верхний правый желоб
		if(position == GroovePosition.RightUp)
		{
			for (int i = 0; i < 5; i++)
			{
				Board.RightUpEggs[i].SetActive(false);
				if (RightUpGroove[i] == 1)
				{
					Board.RightUpEggs[i].SetActive(true);
				}
			}
		}
		
		// перебираем и выводим нижний правый желоб
		if(position == GroovePosition.RightDown)
		{
			for (int i = 0; i < 5; i++)
			{
				Board.RightDownEggs[i].SetActive(false);
				if (RightDownGroove[i] == 1)
				{
					Board.RightDownEggs[i].SetActive(true);
				}
			}
		}
	}
}
