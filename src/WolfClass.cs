/*
 * Tracks where the wolf stands and shows the matching body and hands on the shared GameBoard;
 * GrooveClass reads CurrentPosition to decide whether an egg leaving a groove is caught.
 */
using UnityEngine;

public class WolfClass
{
	GameBoard Board;
	
	public WolfPosition CurrentPosition;
	public WolfClass()
	{
		Board = GameObject.Find("Scripts").GetComponent<GameBoard>();
		
		ShowWolf(WolfPosition.LeftDown);
	}
	
	public void ShowWolf(WolfPosition position)
	{
		// Each branch first hides all six wolf objects, then shows one side's body and one pair of
		// hands, so exactly one pose is visible.
		if(position == WolfPosition.LeftUp)
		{
			ClearWolf();
			Board.WolfLeft.SetActive(true);
			Board.HandsLeftUp.SetActive(true);
		}
		
		if(position == WolfPosition.LeftDown)
		{
			ClearWolf();
			Board.WolfLeft.SetActive(true);
			Board.HandsLeftDown.SetActive(true);
		}
		
		if(position == WolfPosition.RightUp)
		{
			ClearWolf();
			Board.WolfRight.SetActive(true);
			Board.HandsRightUp.SetActive(true);
		}
		
		if(position == WolfPosition.RightDown)
		{
			ClearWolf();
			Board.WolfRight.SetActive(true);
			Board.HandsRightDown.SetActive(true);
		}
		
		CurrentPosition = position;
	}
	
	private void ClearWolf()
	{
		Board.WolfLeft.SetActive(false);
		Board.WolfRight.SetActive(false);
		Board.HandsLeftUp.SetActive(false);
		Board.HandsLeftDown.SetActive(false);
		Board.HandsRightUp.SetActive(false);
		Board.HandsRightDown.SetActive(false);
	}
}
