using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml;
using System.Globalization;

// Скрипт для перекрёстной рекламы. Устанавливается на заранее созданный неактивный объект.
public class CrossPromoShowPush : MonoBehaviour {

		// Объекты, которая заполняются из инспектора.

		// Контейнер с контроллерами перекрёстной рекламы игр.
	  [HideInInspector]
		public GameObject Setup;

		// Канвас, на который дочерним объектом устанавливается перекрёстная реклама.
	  [HideInInspector]
		public GameObject Canvas;

		public GameObject AppNameText;
		public GameObject PromoText;
		public GameObject ButtonText;
		public GameObject Icon;

		// Список всех загруженных рекламных сообщений.
		List<PushMessage> PushMessages;
		// Объект с текущим показаным сообщением.
		PushMessage CurrentMessage;

		// URL для загрузки XML с акциями.
		string XmlUrl;

		// Платформа приложения.
		string Platform;

		// URL сервера для получения XML с PUSH для сбора статистики.
		string PushURL;

		// URL сервера для для отправки отчётов для сбора статистики.
		string ReportURL;

		// Текущий BundleID, устанавливается автоматически.
		string CurrentBundleID;

		// Текущая локализация пользователя OS.
		string Localisation = "English";

		// Объект XML с загруженными с сервера данными.
		XmlDocument Xml;

		void Start(){
				InitialiseValues ();
				TryShowingPushMessage ();
				ReportAppLaunch (ReportURL, CurrentBundleID, Localisation, Platform);
		}

		void InitialiseValues(){ // Устанавливаем начальные значения для полей.
				CurrentBundleID = Setup.GetComponent<CrossPromoSetting> ().GameBundleID; // Устанавливаем текущий BundleID для отображения и учёта как не нужного.
				PushURL = Setup.GetComponent<CrossPromoSetting> ().PushURL; // Устанавливаем текущий URL для загрузки рекламных сообщений.
				ReportURL = Setup.GetComponent<CrossPromoSetting> ().ReportURL; // Устанавливаем текущий URL для загрузки рекламных сообщений для сбора статистики.
				DetectLanguage (); // Определяем текущий язык ОС.
				DetectPlatform (); // Определяем текущую платформу.
		}

		// Проверяем, было ли ранее сообщение на текущей сессии.
		void TryShowingPushMessage(){
				if (!CrossPromoStatic.PushMessageShowedInThisLaunch) {
						GenerateXmlUrl ();
						PushMessages = new List<PushMessage> ();
						CurrentMessage = new PushMessage ();
						StartCoroutine (DownloadXML ()); // Начинаем загрузку XML с сервера.
				}
		}
		
		// Открываем URL, который записан в объекте, при нажатии на кнопку.
		public void OpenPromoUrl(){
				Canvas.SetActive (false);
				ReportClick (ReportURL, CurrentBundleID, CrossPromoStatic.CurrentPushMessageId, Localisation, Platform);
				Application.OpenURL (CurrentMessage.ButtonURL);
		}
		
		// Определяем текущий язык OS.
		void DetectLanguage(){
				Localisation = Application.systemLanguage.ToString ();
		}
		
		// Определяем текущую платформу. Нужно, чтобы отличать отчёты с разных платформ.
		void DetectPlatform(){
  			
#if UNITY_IPHONE
				Platform = "iOS";
#elif UNITY_ANDROID
				Platform = "Android";
#else
				Platform = "Android";
#endif

		}
		
		// Генерируем URL для загрузки XML с актуальными акциями.
		void GenerateXmlUrl(){
				XmlUrl = PushURL + "?bundleID=" + CurrentBundleID + "&platform=" + Platform + "&language=" + Localisation; // Наш сервер принимает Bundle ID и Platform
		}

		// Загружаем XML с сервера
		IEnumerator DownloadXML(){
				WWW XmlFile = new WWW (XmlUrl);
				yield return XmlFile;
				Xml = new XmlDocument ();
				Xml.XmlResolver = null;
				try
				{
						Xml.LoadXml (XmlFile.text); // Парсим текст в XML.
						ParseXmlToObjects (); // Парсим XML в массив объектов
						SelectMessageForShowing (); // Выбираем, какой объек будем загружать и показывать
				} catch(XmlException Exception){ // ловим ошибку и выводим строки в лог
						print(XmlFile.text);
						Debug.Log(Exception.Message);
				}

		}
		
		IEnumerator DownloadIcon(string ImageURL){
				WWW IconFile = new WWW (ImageURL);
				yield return IconFile;
				if (IconFile.error==null)
				{
						Sprite sprite = Sprite.Create(IconFile.texture, new Rect(0, 0, IconFile.texture.width, IconFile.texture.height), Vector2.zero);
						Icon.GetComponent <Image>().sprite = sprite;
				}
		}

		// Парсим из XML в список объектов.
		void ParseXmlToObjects(){
				foreach (XmlNode Node in Xml.ChildNodes [1]) { // Перебираем узлы с рекламными сообщениями
			  	  if (Node.ChildNodes [4].InnerText != Setup.GetComponent<CrossPromoSetting> ().GameBundleID){ // Если APPLE ID из XML не равен APPLE ID из контроллера
							  PushMessage Current = new PushMessage ();
								Current.AppName = Node.ChildNodes [0].InnerText; // Парсим
								Current.PromoText = Node.ChildNodes [1].InnerText; // Парсим
								Current.ButtonText = Node.ChildNodes [2].InnerText; // Парсим
								Current.ButtonURL = Node.ChildNodes [3].InnerText; // Парсим
								Current.ImageURL = Node.ChildNodes [4].InnerText; // Парсим
								Current.ShowCount = int.Parse(Node.ChildNodes [5].InnerText); // Парсим
								Current.Id = Node.ChildNodes [6].InnerText; // Парсим
								PushMessages.Add (Current); // Добавляем в список объектов
						}
				}
		}

		// Выбираем, какое сообщение будем показывать.
		void SelectMessageForShowing(){
				foreach (PushMessage Message in PushMessages) { // Проходим по списку сообщений
						if (IsMessageNeedShow(Message.Id, Message.ShowCount) && !IsMessageShowToday (Message.Id)) { // Сообщение должно быть ещё не показано нужное количество раз, и оно не должно было ранее показываться сегодня
								ReportShow(ReportURL, CurrentBundleID, Message.Id, Localisation, Platform);

								CrossPromoStatic.CurrentPushMessageId = Message.Id;

								Debug.Log (Message.PromoText);
								ParseObjectToMessage (Message); // Парсим объект в сообщение
								StartCoroutine(DownloadIcon (Message.ImageURL)); // Загружаем иконку
								Canvas.SetActive (true); // Включаем канвас
								SetShowTime (Message.Id); // Выставляем время показа сообщения
								IncreaseShowCount (Message.Id); // Увеличиваем количество показов для контроля выдачи рекламы

								CrossPromoStatic.PushMessageShowedInThisLaunch = true;

								break;
						}
				}
		}

		// Парсим объект в сообщение.
		void ParseObjectToMessage(PushMessage CurrentPushMessage){
				AppNameText.GetComponent <Text>().text = CurrentPushMessage.AppName; // Устанавливаем название игры.
				PromoText.GetComponent <Text>().text = CurrentPushMessage.PromoText; // Устанавливаем текст по сообщение.
				ButtonText.GetComponent <Text>().text = CurrentPushMessage.ButtonText; // Устанавливаем текст кнопки.
				CurrentMessage.ButtonURL = CurrentPushMessage.ButtonURL; // Запоминаем на кнопке URL для перехода
				CurrentMessage.ImageURL = CurrentPushMessage.ImageURL; // Запоминаем
				CurrentMessage.Id = CurrentPushMessage.Id; // Запоминаем Id текущей акции
		}

		// Проверяем, не было ли показано это сообщение менее чем 24 часа назад
		bool IsMessageShowToday(string Id){
				bool Yes = true; // Как будто уже показывали
				if (!PlayerPrefs.HasKey (Id + "_time")) {
						PlayerPrefs.SetString (Id + "_time", TimeToString (new DateTime (1, 1, 1, 00, 00, 00))); // Дату показа устанавливаем где-нибудь давно
						Yes = false;
				} else {
						DateTime Now = DateTime.Now; // Текущее время
						DateTime ShowedTime = StringToTime (PlayerPrefs.GetString (Id + "_time")); // Время последнего показа
			  		int Hours_Difference = (int)Math.Floor(Now.Subtract (ShowedTime).TotalHours); // Ищем разницу в часах

			  		if (Hours_Difference > 23) { // Если подошли сутки
								Yes = false; // Не показывали
						}
				}
				Debug.Log ("IsMessageShowToday: " + Yes);
				return Yes;
		}

		// Устанавливаем время показа текущей акции
		void SetShowTime(string Id){
				PlayerPrefs.SetString (Id + "_time", TimeToString (DateTime.Now));
		}

		// Проверяем, показывали ли сообщение уже нужное количество раз
		bool IsMessageNeedShow(string Id, int ShowCount){
				bool Yes = false; // Как будто нужное количество раз акцию показали
				if (!PlayerPrefs.HasKey (Id + "_shows")) { // Если не знаем по ключу, что этот коммерческий предожения показывали
						PlayerPrefs.SetInt (Id + "_shows", 0); // То устанавливаем счетчик показов в ноль
						if (PlayerPrefs.GetInt (Id + "_shows") < ShowCount) { // Если он меньше чем сколько раз нужно показывать акцию
								Yes = true; // То акция нужна
						}
				} else {
						if (PlayerPrefs.GetInt (Id + "_shows") < ShowCount) { // Если он меньше чем сколько раз нужно показывать акцию
								Yes = true; // То акция нужна
						}
				} 
				return Yes;
		}

		// Увеличиваем количество показов для конкретной рекламы по Id
		void IncreaseShowCount(string Id){
				PlayerPrefs.SetInt (Id + "_shows", PlayerPrefs.GetInt (Id + "_shows") + 1);
		}

		// Перевести время во строку, чтобы сохранить в файл
		string TimeToString(DateTime Time){
				return Time.ToString("O"); // https://msdn.microsoft.com/en-us/library/az4se3k1(v=vs.110).aspx
		}

		// Перевести строку во время
		DateTime StringToTime(string Time){
				return DateTime.ParseExact(Time, "O", CultureInfo.InvariantCulture); // https://msdn.microsoft.com/en-us/library/az4se3k1(v=vs.110).aspx
		}

		// Сообщить о том, что стартанул соответствующий запуск.
		void ReportAppLaunch(string ReportUrl, string AppBundle, string Language, string Platform){
				if (!CrossPromoStatic.AppLaunchReportSent) {
						string ReportType = "AppLaunch";
						string RequestString = ReportUrl + 
								"?AppBundle=" + AppBundle +
								"&Language=" + Language +
								"&Platform=" + Platform + 
								"&ReportType=" + ReportType; // Наш сервер принимает Bundle ID и Platform
						StartCoroutine(SendReport(RequestString, ReportType));

						CrossPromoStatic.AppLaunchReportSent = true;
				}
		}

		// Сообщить о том, что акция показана и создать соответствующую запись.
		void ReportShow(string ReportUrl, string AppBundle, string PushCompanyId, string Language, string Platform){
				string ReportType = "Show";
				string RequestString = ReportUrl + 
						"?AppBundle=" + AppBundle +
						"&PushCompanyId=" + PushCompanyId +
						"&Language=" + Language +
						"&Platform=" + Platform + 
						"&ReportType=" + ReportType; // Наш сервер принимает Bundle ID и Platform
				StartCoroutine(SendReport(RequestString, ReportType));
		}

		// Сообщить о том, что по акции кликнули и создать соответствующую запись.
		void ReportClick(string ReportUrl, string AppBundle, string PushCompanyId, string Language, string Platform){
				string ReportType = "Click";
				string RequestString = ReportUrl +
						"?AppBundle=" + AppBundle +
						"&PushCompanyId=" + PushCompanyId +
						"&Language=" + Language +
						"&Platform=" + Platform + 
						"&ReportType=" + ReportType; // Наш сервер принимает Bundle ID и Platform
				StartCoroutine(SendReport(RequestString, ReportType));
		}

		IEnumerator SendReport(string RequestString, string ReportType){
				Debug.Log ("Report: " + ReportType + " sending");
				Debug.Log ("RequestString: " + RequestString);
				WWW Response;
				Response = new WWW(RequestString);
				yield return Response;
				if (Response.text == "OK") {
						Debug.Log ("Report: ReportType sent");
				} else {
						Debug.Log ("Report: ReportType send error");
				}
		}
		
}

// Одно Push Companies сообщение.
public class PushMessage
{
		public string AppName;
		public string PromoText;
		public string ButtonText;
		public string ButtonURL;
		public string ImageURL;
		public int ShowCount;
		public string Id;
}
