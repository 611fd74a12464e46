/*
 * Static runtime settings shared by all scenes. They keep their values across scene loads but are
 * not saved; every field starts at its type default except GameSound, which starts true.
 */
using UnityEngine;

/// <summary>
/// Глобальные настройки
/// </summary>
namespace GameSettings {
		/// <summary>
		/// Значения, сохраняемые в рантайме
		/// </summary>
		public static class Current {

				public static string Language;
				public static string CurrentGameType;
				
				public static bool GameOn;
				public static bool GamePause;
				public static bool GameOver;

				public static int GameATopScore;
				public static int GameBTopScore;
				public static int GameScore;
				public static int GameCountForHiScore;
				public static int LifeCount;
				public static bool CheatMode;
				public static bool GameSound = true;
		}
}
