/*
 * Shows an Android toast by passing the current activity, text and duration to a Java class; on
 * other platforms it returns at once.
 */
namespace SyvaDor{
    using UnityEngine;


	// Toast Android.
    public class C_JavaToast
    {
	    
	    
	    // Activity, "Text", DURATION_SHORT = 0; DURATION_LONG = 1
        public static void f_ToastShow(string _message, int _duration)
        {
			if (Application.platform != RuntimePlatform.Android) {return;}
            AndroidJavaObject activity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");
			
			new AndroidJavaClass ("toast.ToastY").CallStatic ("fToastShow", activity, _message, _duration);
        }

	}
}
