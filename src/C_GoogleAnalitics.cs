/*
 * Wraps the analytics base class with public static senders for screens, events, transactions and
 * items, plus an instance f_Init that opens the session. f_Init first sends the init call, which
 * on Android sets the base flag that every later send checks. Only then does it log the store and
 * "goalGame" events, and those events are dropped if the init call did not set that flag. It then
 * starts a coroutine that resends the default screen name every _timeRepeat seconds until
 * f_SessionStop clears the shared static flag m_isGAU. Because that flag is static, one repeater
 * runs at a time across all instances.
 */
using UnityEngine;
using System.Collections;

public class C_GoogleAnalitics : SyvaDor.C_GoogleAnaliticsBase
{

    // Listener for FromMarket & google install sql.
    public enum FromInstalled { Google, Amazon, Opera, Aptoide, Slideme, Samsung, Soc_id, Mobango, GetJar, Other }

    // Timer Repeater.
    private static bool m_isGAU = false;


    // ********** ANALYTICS INIT & REPEAT ********** 
    // ********** ANALYTICS INIT & REPEAT ********** 
    public C_GoogleAnalitics f_Init(string _idAnalitics, FromInstalled _fromInstalled, long _timeRepeat)
    {

        f_SentInit(_idAnalitics, false, false, _fromInstalled.ToString(), _timeRepeat);
        // The store enum's name, for example "Google", becomes the action of a "FormMarket" event.
        f_Event("FormMarket", _fromInstalled.ToString());
        f_Event("goalGame", "enter");

        if (!m_isGAU)
        {
            // Started by name so f_SessionStop can stop it with the same string; the long period
            // becomes a float, so 30 becomes 30f seconds.
            StartCoroutine("SessionStart", (float)_timeRepeat);
        }
        return this;
    }

    IEnumerator SessionStart(float _timeRepeat)
    {
        // Set before the first yield, so it is already true when StartCoroutine returns and a
        // second f_Init starts no second loop.
        m_isGAU = true;
        while (m_isGAU)
        {
            // Waits before sending, so with a period of 30 the first repeat comes 30 seconds after
            // init.
            yield return new WaitForSeconds(_timeRepeat);
            f_ScreenDefault();
        }
    }
        
    // Destroy for Stop Timer Repeater.
    public void f_SessionStop(){
        // Clearing the flag ends the loop and lets a later f_Init start the repeater again; one
        // last screen send follows the stop.
        m_isGAU = false;
        StopCoroutine("SessionStart");
        f_ScreenDefault ();
    }

    // ***** SendScreenName ***** 
    public static void f_ScreenDefault()
    {
        // The screen name is the package and version joined by " >>> ", for example
        // "com.example.game >>> 1.2".
        f_SentScreenCur(C_ManagerDradetec.f_GetPackageName() + " >>> " + C_ManagerDradetec.f_GetVersionName());
    }
	// ***** SendScreenName ***** 
	public static void f_ScreenCur(string _screenName){
		f_SentScreenCur(_screenName);
	}

	// ***** SendEvent ***** 
	public static void f_Event_Google(){
		f_SendEvent_GoogleRate ();
	}
	public static void f_Event_DradetecSite(){
		f_SendEvent_DradetecSite ();
	}
    public static void f_Event_BillingAdmob()
    {
        f_SendEvent_GoogleBillingAdmob();
	}
             
	public static void f_Event(string _category, string _action){
		f_SendEvent (_category, _action);
	}
                        
	public static void f_Event(string _category, string _action, string _label){
		f_SendEvent (_category, _action, _label);
	}
                
	public static void f_Event(string _category, string _action, string _label, string _value){
		f_SendEvent (_category, _action, _label, _value);
	}

	// ***** SendTransaction ***** 
	public static void f_Transaction(string _transactionID, string _category, double _allRevenue, double _nds, double _revenue, string _codeValute){
		f_SendTransaction (_transactionID, _category, _allRevenue, _nds, _revenue, _codeValute);
	}

	// ***** SendItem ***** 
	public static void f_Item(string _transactionID, string _tovarName, string _tovarCode, double _price, long _tovarCount, string _codeValute){
		// The count is passed as long here and narrowed to int in the base class.
		f_SendItem (_transactionID, _tovarName, _tovarCode, _price, _tovarCount, _codeValute);
	}

}
