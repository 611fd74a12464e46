/*
 * Rate prompt buttons: Yes records the rated flag, hides the prompt and opens the store page; No
 * only hides it.
 */
using UnityEngine;

public class RateMessage : MonoBehaviour 
{
	public GameObject RateMessageObject;

	public void PushYesButton()
	{
		RateMessageControl.SetRatedStatus();
		RateMessageObject.SetActive(false);
		Application.OpenURL("market://details?id=com.selretor.wolfonfarm");
		return;
	}
	
	public void PushNoButton()
	{
		RateMessageObject.SetActive(false);
		return;
	}
}
