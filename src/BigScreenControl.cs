/*
 * Lays out the game board UI in either big-screen or normal-screen mode. On Start it asks
 * BigScreen.IsEnabled and applies one of two layouts. Each layout picks the board background
 * sprite by language: Russian, Ukrainian and Belarusian share the RU sprite, and every other
 * language gets EN. It then sets hard-coded scales, positions and sizes on the screen, the button
 * groups and the advertisment area. Both setters are public and write the same set of values, so
 * either can be called at runtime to switch cleanly from the other layout.
 */
using UnityEngine;
using UnityEngine.UI;

public class BigScreenControl : MonoBehaviour 
{
	public Sprite BigScreenSpriteEN;
	public Sprite BigScreenSpriteRU;
	public Sprite NormalScreenSpriteEN;
	public Sprite NormalScreenSpriteRU;
	
	public GameObject BoardGround;
	public GameObject ScreenGround;
	
	[Header("BoardElements")]
	public GameObject Advertisment;
	public GameObject MenuBtns;
	public GameObject RightBtns;
	public GameObject LeftBtns;

	void Start ()
	{
		ChangeScreenSize();
		return;
	}

	private void ChangeScreenSize()
	{
		if (BigScreen.IsEnabled())
		{
			SetBigScreen();
		}
		else 
		{
			SetNormalScreen();
		}

		return;
	}
	
	public void SetBigScreen()
	{
		if (Localisation.GetCurrentLanguage() == Languages.Russian ||
		    Localisation.GetCurrentLanguage() == Languages.Ukrainian ||
		    Localisation.GetCurrentLanguage() == Languages.Belarusian)
		{
			Debug.Log("Сетапим бигскрин");
			BoardGround.GetComponent<Image>().sprite = BigScreenSpriteRU;
		}
		else 
		{
			Debug.Log("Сетапим бигскрин");
			BoardGround.GetComponent<Image>().sprite = BigScreenSpriteEN;
		}
		
		// Big screen enlarges the screen area from 1.4 to 1.6785, about 20% larger, and lifts it
		// from y=4 to y=25.
		ScreenGround.transform.localScale = new Vector3(1.6785f, 1.6785f, 1.6785f);
		ScreenGround.GetComponent<RectTransform>().localPosition = new Vector3(0.0f, 25.0f, 0.0f);
		
		MenuBtns.GetComponent<RectTransform>().localPosition = new Vector3(629.0f, 264.0f, 0.0f);
		
		// Both side button groups shrink to 0.9517 and move 25 units further outward (578 to 603
		// on each side) compared with the normal layout.
		RightBtns.transform.localScale = new Vector3(0.9517f, 0.9517f, 0.9517f);
		RightBtns.GetComponent<RectTransform>().localPosition = new Vector3(603.0f, -239.0f, 0.0f);
		
		LeftBtns.transform.localScale = new Vector3(0.9517f, 0.9517f, 0.9517f);
		LeftBtns.GetComponent<RectTransform>().localPosition = new Vector3(-603.0f, -237.0f, 0.0f);
		
		// The advertisment area shrinks from 179 to 150 square and shifts 26 units left (-601 to
		// -627).
		Advertisment.GetComponent<RectTransform>().localPosition = new Vector3(-627.0f, 301.0f, 0.0f);
		Advertisment.GetComponent<RectTransform>().sizeDelta = new Vector2(150.0f, 150.0f);
	}
	
	public void SetNormalScreen()
	{
		if (Localisation.GetCurrentLanguage() == Languages.Russian ||
		    Localisation.GetCurrentLanguage() == Languages.Ukrainian ||
		    Localisation.GetCurrentLanguage() == Languages.Belarusian)
		{
			Debug.Log("Сетапим нормал скрин");
			BoardGround.GetComponent<Image>().sprite = NormalScreenSpriteRU;
		}
		else 
		{
			Debug.Log("Сетапим нормал скрин");
			BoardGround.GetComponent<Image>().sprite = NormalScreenSpriteEN;
		}
		
		ScreenGround.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		ScreenGround.GetComponent<RectTransform>().localPosition = new Vector3(0.0f, 4.0f, 0.0f);
		
		MenuBtns.GetComponent<RectTransform>().localPosition = new Vector3(608.0f, 264.0f, 0.0f);
		
		RightBtns.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		RightBtns.GetComponent<RectTransform>().localPosition = new Vector3(578.0f, -239.0f, 0.0f);
		
		LeftBtns.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		LeftBtns.GetComponent<RectTransform>().localPosition = new Vector3(-578.0f, -237.0f, 0.0f);
		
		Advertisment.GetComponent<RectTransform>().localPosition = new Vector3(-601.0f, 301.0f, 0.0f);
		Advertisment.GetComponent<RectTransform>().sizeDelta = new Vector2(179.0f, 179.0f);
	}
}
