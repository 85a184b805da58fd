/*
 * Bridges the game to Java plugin classes on Android through AndroidJavaClass, covering install
 * referrer parsing, toasts, the gallery, local notifications, sharing and mailing a file. The
 * shared instance is the object that ran Awake first, or else one found in the scene. Awake also
 * reads the referrer at once, so acquisitionSource and medium are set before other scripts read
 * them. Toasts pass their message and duration through fields to a runnable that runs on the
 * Android UI thread.
 */
using UnityEngine;
using System.Collections;

public class AndroidNative : MonoBehaviour {
	// Referrer Data
	public string referrerData = string.Empty;
	/// <summary>
	/// These hold the text "null", not a null reference, whenever the referrer is empty or has no
	/// medium.
	/// </summary>
	public string acquisitionSource = "null";
	public string medium = "null";

	static AndroidNative _instance;

	private AndroidJavaObject toast;
	private string toastMessage;
	private int notifIDOffset = 30;
	private string mainActivity = "com.unity3d.player.UnityPlayerActivity";
	private string toastDuration = "LENGTH_SHORT";
	private string status = "Nothing";

	/// <summary>
	/// Lazy lookup: when no instance has registered yet, the first object of this type in the scene
	/// is used.
	/// </summary>
	public static AndroidNative instance{
		get{ 
			if (_instance == null) { 
				_instance = FindObjectOfType<AndroidNative>();
			}
			return _instance;
		} 
	}
	
	void Awake() {
		if( _instance == null ){ 
			_instance = this;
		}
		SendReferrerData ();
	}

	/// <summary>
	/// Calls the plugin's showGallery first, then returns its hasDeviceGoogleAccount result.
	/// </summary>
	public bool IsGoogleAccountAdded(){
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.solvalor.android.AndroidNative");
		pluginClass.CallStatic("showGallery");
		bool isAdded = pluginClass.CallStatic<bool>("hasDeviceGoogleAccount");
		return isAdded;
	}

	//Referrer Data
	public void SendReferrerData(){
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.solvalor.android.ReferrerListner");
		referrerData = pluginClass.CallStatic<string> ("getReferrerData");
		// Splits the referrer on '&' and then on '='. For example,
		// "utm_source=google&utm_medium=cpc" gives acquisitionSource "google" and medium "cpc",
		// and with no '&' the medium stays "null". The first pair must contain '=', or reading
		// data1[1] throws IndexOutOfRangeException.
		if (!referrerData.Equals (string.Empty)) {
			string[] rawData = referrerData.Split (new char[] { '&' });

			string[] data1 = rawData[0].Split (new char[] {
				'='
			});
			string[] data2 = rawData.Length > 1 ? rawData[1].Split (new char[] {
				'='
			}) : new string[0];

			acquisitionSource = data1 [1];
			medium = data2.Length > 1 ? data2 [1] : "null";
		} else {
			acquisitionSource = "null";
			medium = "null";
		}
	}

	//Toast
	public void ShowToast(string toastMessage, bool isShortDuration) {
		// The chosen name is later read as a static int field of android.widget.Toast.
		if(isShortDuration) {
			toastDuration = "LENGTH_SHORT";
		}else {
			toastDuration = "LENGTH_LONG";
		}
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		this.toastMessage = toastMessage;
		// CallUIToast reads toastMessage and toastDuration when it runs on the UI thread, so a
		// second ShowToast before then changes what the first toast shows.
		activity.Call("runOnUiThread", new AndroidJavaRunnable(CallUIToast));
	}

	private void CallUIToast(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = activity.Call<AndroidJavaObject>("getApplicationContext"); 
		
		AndroidJavaClass toastClass = new AndroidJavaClass("android.widget.Toast");
		AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", toastMessage);
		toast = toastClass.CallStatic<AndroidJavaObject>("makeText", context, javaString, toastClass.GetStatic<int>(toastDuration));
		toast.Call("show");
	}

	/// <summary>
	/// toast is set only once a toast has been built, so this does nothing before the first toast.
	/// </summary>
	public void CancelToast(){
		if (toast != null) {
			toast.Call ("cancel");
		}
	}

	public void OpenGallery(){
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.solvalor.android.AndroidNative");
		pluginClass.CallStatic("showGallery");
	}
	
	IEnumerator LoadImage (string imagePath){
		WWW www = new WWW("file:///" + imagePath);
		 
		yield return www;
		
		if (www.error == null) {
			 
			Texture2D texture = www.texture;
			Sprite newSprite = Sprite.Create (texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
		}
	}

	public void ImagePickerCallback(string result){
	}

	//Notification
	public void SendNotification(string name, string title, string message, int secondsFromNow, int notificationId, string mainActivity, string largeIconResource, string smallIconResource, string soundResource, string imagePath, bool vibrate) {
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.solvalor.android.NotificationHandler");

		// Every pending notification is cancelled before the new one is scheduled.
		instance.CancelAllNotification ();

		// The title and the message are passed in as localization keys; for Arabic the translated
		// text is also run through ArabicFixer.
		if (Global.oldLanguageSelected == "Arabic") {

			title = ArabicSupport.ArabicFixer.Fix(Localization.Get(title), false, false);
		} else {
			title = Localization.Get (title);
		}

		if (Global.oldLanguageSelected == "Arabic") {
			
			message = ArabicSupport.ArabicFixer.Fix(Localization.Get(message), false, false);
		} else {
			message = Localization.Get (message);
		}

		// Offsets the id by language: language value 2 with id 5 gives 2 * 30 + 5 = 65. Ids for
		// different languages stay apart only while each id is below 30.
		notificationId = (int)SettingScript.languageSelected * notifIDOffset + notificationId;
		// The activity name sent is the mainActivity field, and the final argument is a fixed 0.
		pluginClass.CallStatic ("setNotification", new object[] {name, title, message, secondsFromNow, notificationId, this.mainActivity, largeIconResource, smallIconResource, soundResource, imagePath, vibrate, 0});
	}

	public void CancelAllNotification(){
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.solvalor.android.NotificationHandler");
		pluginClass.CallStatic ("cancelAllNotification");
	}

	public void CancelPendingNotification(int notificationID){
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.solvalor.android.NotificationHandler");
		pluginClass.CallStatic ("cancelPendingNotification", notificationID);
	}

	public int GetNotificationID(){
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.solvalor.android.NotificationHandler");
		int notificationID = pluginClass.CallStatic<int> ("getNotificationID");
		// Also records the id as text in status.
		status = notificationID.ToString ();
		return notificationID;
	}

	public void NotificationSetCallback(string result){

	}

	//Share
	public void ShareText(string subject, string message, string shareTitle) {
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.solvalor.android.AndroidNative");
		pluginClass.CallStatic ("shareText", new object[] {subject, message, shareTitle});
	}

	public void ShareTextOnWhatsapp() {
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.solvalor.android.AndroidNative");
		// Sends fixed strings, not caller values.
		pluginClass.CallStatic ("shareTextOnWhatsapp", new object[] {"Test Subject", "Test Body", "Test Title"});
	}

	public void ShareImage(string subject, string message, string imagePath, string shareTitle) {
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.solvalor.android.AndroidNative");
		pluginClass.CallStatic ("shareImage", new object[] {subject, message, imagePath, shareTitle});
	}

	public void SendAnalytics(string sendTo, string filePath){
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.solvalor.android.AndroidNative");
		// Mails the file at filePath to sendTo with a fixed subject and body text.
		pluginClass.CallStatic ("sendMail", new object[]{"Flurry Analytics", sendTo, "PFA Flurry Analytics File", filePath});
	}

	//Static Callback Methods
	public void AndroidNativeCallback(string result){

	}
}
