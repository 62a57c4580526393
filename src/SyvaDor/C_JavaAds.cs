/*
 * Keeps the object returned by the plugin's fInit in the static m_java and forwards ad, pause and
 * quit calls to it. Each forwarding method checks m_java first. When it is null, before
 * f_InitPlugin has run or off Android, the call does nothing, and the getters return 0 or false.
 * Calls go through CallStatic on the returned object.
 */
namespace SyvaDor{
    using UnityEngine;

    public class C_JavaAds
    {

        private static AndroidJavaObject m_java;

        // Init Admob Inter and Plugin.
        public static void f_InitPlugin(string[] _admobInterId, int _periodShowForInter, string[] _admobBannerId, int _isPosTopOrBotton){
        // Returning here off Android leaves m_java null, so every later call in this class does
        // nothing.
        if (Application.platform != RuntimePlatform.Android) { return; }

            // The id arrays are passed to Java whole, together with the current activity.
            AndroidJavaObject activity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");

			// Manager.fInit(Activity _activity, String _admobInterId,int _periodShowForInter, String _admobBannerId, int _isPosTopOrBotton)
            m_java = new AndroidJavaClass("com.syvador.plugin.DradetecSDKUnity").CallStatic<AndroidJavaObject>("fInit", activity, _admobInterId, _periodShowForInter, _admobBannerId, _isPosTopOrBotton);
        }

        // Banner Height.
        public static int f_GetBannerHeight()
        {
            // Returns 0 when the plugin was never initialized.
            if (m_java != null) { return m_java.CallStatic<int>("fGetBannerHeight"); }
            return 0;
        }

        // Closed App, Send Analitics.
        public static void f_QuitApp()
        {
            if (m_java != null) { m_java.CallStatic("fFinish"); }
        }

        // ApplicationPause.
        public static void f_OnPause(bool _isPause)
        {
            if (m_java != null) { m_java.CallStatic("fOnPause", _isPause); }
        }
        // ApplicationPause_isPause.
        public static bool f_IsPause(bool _isPause)
        {
            // The _isPause argument is not used; the result is the pause state that the plugin
            // reports.
            if (m_java != null) { return m_java.CallStatic<bool>("fIsOnPause"); }
            return false;
        }

        public static void f_AdsBannerHide(bool _isHide)
        {
            if (m_java != null) { m_java.CallStatic("fAdsBannerHide", _isHide); }
        }

        public static void f_AdsInterHide(bool _isHide)
        {
            if (m_java != null) { m_java.CallStatic("fAdsInterHide", _isHide); }
        }

        // Show.
        public static void f_AdsInterShow()
        {
            if (m_java != null) { m_java.CallStatic("fShowInter"); }
        }

	}
}
