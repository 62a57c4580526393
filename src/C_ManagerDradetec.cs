/*
 * Boots the app's services from Start and offers static helpers for quitting, ads, toasts and
 * store or site links. Start runs ads first, then stores the popup instance, then starts analytics
 * with a 30-second screen repeat, then runs the Firebase step. The popup step must run before
 * f_QuitExitTry is used, because the quit dialog reaches its component through the static instance
 * that f_Init stores. Pause changes are forwarded to the ad plugin. Each link helper logs an
 * analytics event before it opens its URL.
 */
using UnityEngine;
using SyvaDor;

public class C_ManagerDradetec : MonoBehaviour {

    /// <summary>
    /// The name of this constant is sent to analytics as the install source.
    /// </summary>
    private const C_GoogleAnalitics.FromInstalled me_fromInstalled = C_GoogleAnalitics.FromInstalled.Google;

    // Identifier analitics.
    private const string m_idAnalitics = "UA-XXXXXXXX-";

    // ID BannerListener.
    private static string[] m_admobBannerId = { "ADMOB_BANNER_ID_1",
                                                "ADMOB_BANNER_ID_2",
                                                "ADMOB_BANNER_ID_3",
                                                "ADMOB_BANNER_ID_4",
                                                "ADMOB_BANNER_ID_5",
                                                "ADMOB_BANNER_ID_6" };

    // ID interListener.
    private static string[] m_admobInterId = { "ADMOB_INTER_ID_1" ,
                                               "ADMOB_INTER_ID_2" ,
                                               "ADMOB_INTER_ID_3" ,
                                               "ADMOB_INTER_ID_4" ,
                                               "ADMOB_INTER_ID_5" ,
                                               "ADMOB_INTER_ID_6" };
    
    

    /// <summary>
    /// C_PopUps and C_GoogleAnalitics must sit on this object or a child, or GetComponentInChildren
    /// returns null and the chained f_Init call throws.
    /// </summary>
    void Start(){

        // ***** Ads Listener ***** 
        f_isShowAds(); // Init and show Ads.
		// ***** PopUps ***** 
		GetComponentInChildren<C_PopUps>().f_Init();

		// ***** Analitics ***** 
		GetComponentInChildren<C_GoogleAnalitics>().f_Init(m_idAnalitics, me_fromInstalled, 30);

		// ***** Firebase ***** 
		C_Firebase.f_Init();
	}
	void OnApplicationPause(bool _isPause){
		C_JavaAds.f_OnPause(_isPause);
	}
	
	// End App Show Menu.
	public static void f_QuitExit(){
		// The plugin is told to finish before Application.Quit ends the app.
		C_JavaAds.f_QuitApp();
        Application.Quit();
	}
	// End App Question Player.
	public static void f_QuitExitTry(){
		// This only shows the dialog; C_PopUps quits when the answer is 0.
		C_PopUps.f_ShowDialogAppQuit();
	} 
	
	// Ads.
	private static void f_isShowAds(){
        // ***** Ads Cheker ***** 
        if (!PlayerPrefs.HasKey("admob"))
        {
            // On the first run ads default to on; the key is kept afterwards, so a stored value is
            // not overwritten.
            PlayerPrefs.SetInt("admob",1);
        }
        // Only the value 1 starts the plugin; any other stored value leaves C_JavaAds
        // uninitialized, so its ad calls do nothing.
        if (PlayerPrefs.GetInt("admob") == 1)
        {
            // Here 34 goes to the _periodShowForInter parameter and 1 goes to _isPosTopOrBotton.
            C_JavaAds.f_InitPlugin(m_admobInterId, 34, m_admobBannerId, 1);
        }
    } 
	private static void f_AdsBannerHide(bool _isHide)
	{
		C_JavaAds.f_AdsBannerHide (_isHide);
	}
	private static void f_AdsInterHide(bool _isHide)
	{
		C_JavaAds.f_AdsInterHide (_isHide);
	}
	public static void f_InterShow()
	{
		C_JavaAds.f_AdsInterShow ();
	}
	
	// Toast Android
	public static void f_ToastShow(string _message, int _duration)
	{
		C_JavaToast.f_ToastShow (_message, _duration);
	}
	
	// Other.
	public static void f_GoTo_DradetecSite(){
		C_GoogleAnalitics.f_Event_DradetecSite();
        Application.OpenURL("http://games.example/game/" + C_ManagerDradetec.f_GetPackageName());
	}
	public static void f_GoTo_GameAll(){
		// This logs the same site event as f_GoTo_DradetecSite.
		C_GoogleAnalitics.f_Event_DradetecSite();
		Application.OpenURL( "market://search?q=pub:SampleDev");
	}
	public static void f_GoTo_Google(){
		C_GoogleAnalitics.f_Event_Google();
		Application.OpenURL ("market://details?id=" + C_ManagerDradetec.f_GetPackageName());
	}
	// Version Name to String.
	public static string f_GetVersionName() {
		return Application.version; 
	}
	// Package Name to String.
	public static string f_GetPackageName() {
		// The bundle identifier is used both in the store URL and in the analytics screen name.
		return Application.bundleIdentifier; 
	}

}
