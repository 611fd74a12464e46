using UnityEngine;

// Контроллер для перекрёстной рекламы.
public class CrossPromoSetting : MonoBehaviour {

		// Идентификатор игры.
		public string GameBundleID;

		// URL сервера для получения XML с акциями.
		public string PushURL;

		// URL сервера для для отправки отчётов.
		public string ReportURL;

}
