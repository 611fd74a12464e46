/*
 * Animates a store button and opens the game's store page when it is pressed.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Скрипт для кнопки рекламы на экране игры Classic
/// </summary>
public class Advertising : MonoBehaviour {

		void Start () {
				// Plays ShakeLogo three times, at about 3 s, 63 s and 243 s after start, then
				// stops.
				StartCoroutine (ShakeIcon ());

		}

		private IEnumerator ShakeIcon()
		{
				yield return new WaitForSeconds (3f);
				animation.Play ("ShakeLogo");
				yield return new WaitForSeconds (60f);
				animation.Play ("ShakeLogo");
				yield return new WaitForSeconds (180f);
				animation.Play ("ShakeLogo");
		}

		/// <summary>
		/// Переход в Playmarket
		/// </summary>
		public void GoToPlaymarket(){
				StartCoroutine (GoToPlayMarketCoroutine());

		}

		/// <summary>
		/// Opens the store URL 0.4 s after the press.
		/// </summary>
		private IEnumerator GoToPlayMarketCoroutine(){
				yield return new WaitForSeconds (.4f);
				Application.OpenURL ("market://details?id=com.Selretor.NewPogodi");
		}
	
}
