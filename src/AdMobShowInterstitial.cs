/*
 * Shows one interstitial ad slot on a scene, picked by InterstitialNumber, and applies that slot's
 * Repeat schedule. The shared state lives in AdMobStatic: per-slot ads, settings and countdown
 * counters. Each instance registers itself under its number while enabled, so
 * AdMobStatic.ShowInterstitial can reach it by number. Every show attempt first asks
 * ShowInterstitialInThisTime whether this call counts. If it does, it shows a loaded ad and at
 * once requests the next one.
 */
using UnityEngine;


/// <summary>
/// Показывает на сцене запрошенные ранее межстраничные объявления
/// </summary>
public class AdMobShowInterstitial : MonoBehaviour {
		/// <summary>
		/// Показывать ли рекламу при старте
		/// </summary>
		public bool AutoStart;
		
		/// <summary>
		/// Передаётся из AdMobRequestInterstitial.cs
		/// </summary>
		[HideInInspector] 
		public GameObject SETUP;
		
		/// <summary>
		/// Номер объекта рекламы в массиве объявлений
		/// </summary>
		public int InterstitialNumber;
		
		/// <summary>
		/// Dictionary.Add throws if another enabled instance already uses the same
		/// InterstitialNumber.
		/// </summary>
		void OnEnable () {
				AdMobStatic.CurrentInterstitials.Add(this.InterstitialNumber, this.gameObject);
		}

		void Start () {
				// SETUP must be assigned before Start runs; it is only read here and in
				// ShowInterstitial, never in Awake.
				if (this.SETUP.GetComponent <AdMobSetup>().AdMobEnabled && AutoStart)
				{
						ShowInterstitial();
				}
		}

		/// <summary>
		/// Функция вывода объявления на сцену
		/// </summary>
		public void ShowInterstitial () {
				if (this.SETUP.GetComponent <AdMobSetup>().AdMobEnabled)
				{
						if (AdMobStatic.InterstitialAds != null)
						{
						// An empty slot is only requested here, not shown, so the first call for
						// that slot produces no ad.
						if (AdMobStatic.InterstitialAds[InterstitialNumber] != null)
						{
						if (ShowInterstitialInThisTime())
						{
								if (AdMobStatic.InterstitialAds[InterstitialNumber].IsLoaded()) { 
										AdMobStatic.InterstitialAds[InterstitialNumber].Show();
										// The shown ad object is replaced with a fresh request, so
										// a later call has a new ad loading.
										AdMobStatic.RequestInterstitial(this.InterstitialNumber);
								} 
								else if (AdMobStatic.InterstitialShowFrequences[InterstitialNumber]==(AdMobStatic.Interstitials[InterstitialNumber].Repeat-1))
								{
										// Counter equal to Repeat-1 means this call was due but
										// the ad had not loaded, so restoring Repeat makes the
										// next call due again.
										AdMobStatic.InterstitialShowFrequences[InterstitialNumber]=AdMobStatic.Interstitials[InterstitialNumber].Repeat;
								}
								else if (AdMobStatic.Interstitials[InterstitialNumber].Repeat == -2)
								{
										// The show-once call was due but the ad had not loaded, so it
										// stays due.
										AdMobStatic.Interstitials[InterstitialNumber].Repeat = -1;
								}
						}
						}
						else
						{
								AdMobStatic.RequestInterstitial(this.InterstitialNumber);
						}
						}
						else
						{
								// First call of the session: the static arrays are built from the
								// setup, and only this slot's counter is seeded with its Repeat.
								AdMobStatic.Interstitials = this.SETUP.GetComponent <AdMobSetup>().Interstitials;
								AdMobStatic.InterstitialAds = new GoogleMobileAds.Api.InterstitialAd[AdMobStatic.Interstitials.Length];
								AdMobStatic.InterstitialShowFrequences = new int[AdMobStatic.Interstitials.Length];
								AdMobStatic.InterstitialShowFrequences[InterstitialNumber] = AdMobStatic.Interstitials [InterstitialNumber].Repeat;
								AdMobStatic.RequestInterstitial(this.InterstitialNumber);
						}
				}
		}
		
		/// <summary>
		/// Определяет нужно ли показывать объявление в этот раз, в зависимости от повторений
		/// </summary>
		private bool ShowInterstitialInThisTime(){
				bool ShowInterstitialInThisTimeTrueFalse = false;
				
				// Repeat -1 means show once per session: it becomes -2, and no branch below
				// matches -2, so later calls return false.
				if (AdMobStatic.Interstitials[InterstitialNumber].Repeat == -1)
				{
						AdMobStatic.Interstitials[InterstitialNumber].Repeat = -2;
						ShowInterstitialInThisTimeTrueFalse = true;
				}
				else if (AdMobStatic.Interstitials[InterstitialNumber].Repeat == 0)
				{
						ShowInterstitialInThisTimeTrueFalse = true;
				}
				else if (AdMobStatic.Interstitials[InterstitialNumber].Repeat > 0)
				{
						// Counter counts down from Repeat and the slot is due only when it equals
						// Repeat; with Repeat 3 the calls go 3 show→2, 2→1, 1→0 reset to 3, then
						// show again, so every third call shows.
						if (AdMobStatic.InterstitialShowFrequences[InterstitialNumber]==AdMobStatic.Interstitials[InterstitialNumber].Repeat)
						{
								ShowInterstitialInThisTimeTrueFalse = true;
								AdMobStatic.InterstitialShowFrequences[InterstitialNumber] = AdMobStatic.InterstitialShowFrequences[InterstitialNumber] - 1;
						} else {
								ShowInterstitialInThisTimeTrueFalse = false;
								AdMobStatic.InterstitialShowFrequences[InterstitialNumber] = AdMobStatic.InterstitialShowFrequences[InterstitialNumber] - 1;
								if (AdMobStatic.InterstitialShowFrequences[InterstitialNumber] <= 0)
								{
										AdMobStatic.InterstitialShowFrequences [InterstitialNumber] = AdMobStatic.Interstitials [InterstitialNumber].Repeat;
								}
						}
				}
				return ShowInterstitialInThisTimeTrueFalse;
		}

		/// <summary>
		/// Unregistering here lets a later instance with the same number register without a
		/// duplicate-key error.
		/// </summary>
		void OnDisable(){
				AdMobStatic.CurrentInterstitials.Remove(this.InterstitialNumber);
		}
}
