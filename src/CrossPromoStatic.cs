using UnityEngine;

// Состояние перекрёстной рекламы на время запуска.
public class CrossPromoStatic : MonoBehaviour {

		public static bool PushMessageShowedInThisLaunch;

		public static bool AppLaunchReportSent;

		public static string CurrentPushMessageId;
}
