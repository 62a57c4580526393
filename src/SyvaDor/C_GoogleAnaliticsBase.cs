/*
 * Forwards analytics calls to the Java class analytics.AnalyticsY through static AndroidJavaClass
 * calls. f_SentInit must run first, because it is the only method that sets the shared static
 * m_isInit. Every sender checks that flag and skips silently while it is false. As a result,
 * nothing is sent off Android or before init, and no error is raised. Each send creates a fresh
 * AndroidJavaClass. The argument order of each call must match the matching Java method.
 */
namespace SyvaDor{
    using UnityEngine;

    public class C_GoogleAnaliticsBase : MonoBehaviour
    {

        // Init GoogleAnalitics.
        private static bool m_isInit = false;
        protected static void f_SentInit(string _idAnalitics, bool _isTest, bool _isRemarketing, string _formMarket, long _timeRepeat){
        // Off Android the method returns before m_isInit is set, so all later sends are skipped in
        // the editor.
        if (Application.platform != RuntimePlatform.Android) {return;}
            AndroidJavaObject activity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");
			
			// Analytics.fInit(Activity _activity, String _idAnaliticsGoogle, boolean _isTest, boolean _isRemarketing, String _formMarket, long _timeRepeat)
			new AndroidJavaClass ("analytics.AnalyticsY").CallStatic ("fInit", activity, _idAnalitics, _isTest, _isRemarketing, _formMarket, _timeRepeat);
			
			// This is set only after the Java call returns, so a throwing fInit leaves all senders
			// disabled.
			m_isInit = true;
		}

		// f_SentScreenCur
		protected static void f_SentScreenCur(string _screenCur){
			if (m_isInit) {
				// Analytics.fScreenCur(String _screenCur)
				new AndroidJavaClass ("analytics.AnalyticsY").CallStatic ("fScreenCur", _screenCur);
			}
		}

		// f_SendEvent_GoogleRate
		protected static void f_SendEvent_GoogleRate(){
			if (m_isInit) {
				// Analytics.fSendEventGoogleRate()
				new AndroidJavaClass ("analytics.AnalyticsY").CallStatic ("fSendEventGoogleRate");
			}
		}
		// f_SendEvent_DradetecSite
		protected static void f_SendEvent_DradetecSite(){
			if (m_isInit) {
				// Analytics.fSendEventDradetecSite()
				new AndroidJavaClass ("analytics.AnalyticsY").CallStatic ("fSendEventDradetecSite");
			}
		}

        // f_SendEvent_GoogleBillingAdmob
		protected static void f_SendEvent_GoogleBillingAdmob(){
			if (m_isInit) {
				// Analytics.fSendEventGoogleBilling()
				new AndroidJavaClass ("analytics.AnalyticsY").CallStatic ("fSendEventGoogleBilling");
			}
		}

		// f_SendEvent
		protected static void f_SendEvent(string _category, string _action){
			if (m_isInit) {
                    // Analytics.fSendEvent()
                    new AndroidJavaClass("analytics.AnalyticsY").CallStatic("fSendEvent", _category, _action);
			}

		}

		/// <summary>
		/// The number of arguments selects which Java fSendEvent overload runs.
		/// </summary>
		protected static void f_SendEvent(string _category, string _action, string _label){
			if (m_isInit){
                    // Analytics.fSendEvent()
                    new AndroidJavaClass("analytics.AnalyticsY").CallStatic("fSendEvent", _category, _action, _label);
			}
		}

		protected static void f_SendEvent(string _category, string _action, string _label, string _value){
			if (m_isInit){
                    // Analytics.fSendEvent()
                    new AndroidJavaClass("analytics.AnalyticsY").CallStatic("fSendEvent", _category, _action, _label, _value);
			}
		}

		// f_SendTransaction
		protected static void f_SendTransaction(string _transactionID, string _category, double _allRevenue, double _nds, double _revenue, string _codeValute){
			if (m_isInit){
				// The three revenue values go across as doubles, in the same order the Java method
				// takes them.
				new AndroidJavaClass ("analytics.AnalyticsY").CallStatic ("fTransaction", _transactionID, _category, _allRevenue, _nds, _revenue, _codeValute);
			}
		}

		protected static void f_SendItem(string _transactionID, string _tovarName, string _tovarCode, double _price, long _tovarCount, string _codeValute){
			if (m_isInit){
				// (String _transactionID, String _tovarName, String _tovarCode, double _price, int _tovarCount, String _codeValute)
				new AndroidJavaClass ("analytics.AnalyticsY").CallStatic ("fItem", _transactionID, _tovarName, _tovarCode, _price, (int)_tovarCount, _codeValute);
			}
		}
	
	}
}
