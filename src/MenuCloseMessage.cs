/*
 * Handles the exit prompt: Yes quits the application, and No only hides MessageContainer.
 */
using UnityEngine;

public class MenuCloseMessage : MonoBehaviour 
{
	public GameObject YesButton;
	public GameObject NoButton;
	public GameObject MessageContainer;

	public void PushYesButton()
	{
		Application.Quit();
		return;
	}
	
	public void PushNoButton()
	{
		MessageContainer.SetActive(false);
		return;
	}
}
