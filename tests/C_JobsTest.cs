using System;
using System.IO;
using System.Linq;
using System.Reflection;
using SyvaDor;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job that the scripts offer, then the rules they rest on, all through the example's scene.
/// The tests of one class run one at a time; each clears the scripts' and the stand-in's static state.
/// </summary>
public class C_JobsTest
{
    /// <summary>
    /// This matches the label the stub gives the activity handle, class name plus field, as it is
    /// printed inside a call.
    /// </summary>
    private const string c_activity = "com.unity3d.player.UnityPlayer.currentActivity";
    /// <summary>
    /// These prefixes end where the stub adds the method name, so a test appends the method and its
    /// printed arguments.
    /// </summary>
    private const string c_ads = "com.syvador.plugin.DradetecSDKUnity.";
    private const string c_analytics = "analytics.AnalyticsY.";
    /// <summary>
    /// This includes the opening bracket, so a test appends only the four dialog texts and the
    /// closing bracket.
    /// </summary>
    private const string c_dialog = "com.syvador.plugin.C_Popups.fShowDialog(";

    private GameObject[] m_scene;

    public C_JobsTest()
    {
        // The ad id arrays are the scripts' constants; every other static field is state.
        foreach (FieldInfo field in typeof(C_ManagerDradetec).Assembly.GetTypes().SelectMany(_type => _type.GetFields(BindingFlags.Static | BindingFlags.NonPublic)))
        {
            // A const cannot be set by reflection, so literals are skipped; value types go back to
            // their default, an int to 0 and a bool to false, and references to null.
            if (!field.IsLiteral && !field.FieldType.IsArray) { field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null); }
        }
        C_UnityHost.f_Reset();
        // The values are set as Main sets them; the language is set back because the theory test
        // changes it.
        Application.platform = RuntimePlatform.Android;
        Application.bundleIdentifier = "com.example.game";
        Application.version = "1.0";
        Application.systemLanguage = SystemLanguage.English;
        // m_scene[0] is the manager object and m_scene[1] the popup child, in the order f_Build
        // returns them.
        m_scene = C_Scene.f_Build();
    }

    private void f_Start()
    {
        m_scene[0].SendMessage("Start");
        // This drops start-up's init and event calls from the log.
        C_UnityHost.m_javaCalls.Clear();
    }

    private void f_Answer(string _answer)
    {
        // The popup component is on the child, so the message goes there; the answer is a number
        // as text.
        m_scene[1].SendMessage("f_OnResultPopUps", _answer);
    }

    [Fact]
    public void f_Start_SavesAdmobAndStartsAdsAndAnalytics()
    {
        // f_Start is not used here, because the start-up calls are what this test checks; 30L is a
        // long argument, which the stub prints with L.
        m_scene[0].SendMessage("Start");
        Assert.Equal(1, PlayerPrefs.GetInt("admob"));
        Assert.Equal(new[] {
            c_ads + "fInit(" + c_activity + ", [ADMOB_INTER_ID_1, ADMOB_INTER_ID_2, ADMOB_INTER_ID_3, ADMOB_INTER_ID_4, ADMOB_INTER_ID_5, ADMOB_INTER_ID_6], 34, [ADMOB_BANNER_ID_1, ADMOB_BANNER_ID_2, ADMOB_BANNER_ID_3, ADMOB_BANNER_ID_4, ADMOB_BANNER_ID_5, ADMOB_BANNER_ID_6], 1)",
            c_analytics + "fInit(" + c_activity + ", UA-XXXXXXXX-, False, False, Google, 30L)",
            c_analytics + "fSendEvent(FormMarket, Google)",
            c_analytics + "fSendEvent(goalGame, enter)" }, C_UnityHost.m_javaCalls);
    }

    [Fact]
    public void f_Pause_GoesToThePlugin()
    {
        f_Start();
        // This is set before the query; unset, the typed call would answer false, the bool
        // default.
        C_UnityHost.m_javaAnswers["fIsOnPause"] = true;
        m_scene[0].SendMessage("OnApplicationPause", true);
        Assert.True(C_JavaAds.f_IsPause(true));
        Assert.Equal(new[] { c_ads + "fOnPause(True)", c_ads + "fIsOnPause()" }, C_UnityHost.m_javaCalls);
    }

    [Fact]
    public void f_Ads_ShowHideAndBannerHeight()
    {
        f_Start();
        // The value is stored as an int, which the stub casts to the call's result type.
        C_UnityHost.m_javaAnswers["fGetBannerHeight"] = 50;
        C_ManagerDradetec.f_InterShow();
        C_JavaAds.f_AdsBannerHide(true);
        C_JavaAds.f_AdsInterHide(false);
        Assert.Equal(50, C_JavaAds.f_GetBannerHeight());
        Assert.Equal(new[] { c_ads + "fShowInter()", c_ads + "fAdsBannerHide(True)", c_ads + "fAdsInterHide(False)", c_ads + "fGetBannerHeight()" }, C_UnityHost.m_javaCalls);
    }

    [Fact]
    public void f_QuitDialog_AcceptSendsEventAndQuits()
    {
        f_Start();
        C_ManagerDradetec.f_QuitExitTry();
        // "0" picks Go out: the accept event carries 0, and fFinish is sent before the quit.
        f_Answer("0");
        Assert.Equal(new[] {
            c_dialog + "Exit the game., Are you sure you want to quit ?, Go out, Continue)",
            c_analytics + "fSendEvent(AppQuit, True, 0)",
            c_ads + "fFinish()" }, C_UnityHost.m_javaCalls);
        Assert.True(C_UnityHost.m_isQuit);
    }

    [Fact]
    public void f_QuitExit_FinishesPluginAndQuits()
    {
        f_Start();
        C_ManagerDradetec.f_QuitExit();
        Assert.Equal(new[] { c_ads + "fFinish()" }, C_UnityHost.m_javaCalls);
        Assert.True(C_UnityHost.m_isQuit);
    }

    [Fact]
    public void f_Toast_GoesToJavaWithTheActivity()
    {
        // With no f_Start, the toast still reaches Java.
        C_ManagerDradetec.f_ToastShow("Saved", 1);
        Assert.Equal(new[] { "toast.ToastY.fToastShow(" + c_activity + ", Saved, 1)" }, C_UnityHost.m_javaCalls);
    }

    [Fact]
    public void f_Links_SendEventAndOpenAddress()
    {
        f_Start();
        C_ManagerDradetec.f_GoTo_DradetecSite();
        C_ManagerDradetec.f_GoTo_GameAll();
        C_ManagerDradetec.f_GoTo_Google();
        Assert.Equal(new[] { c_analytics + "fSendEventDradetecSite()", c_analytics + "fSendEventDradetecSite()", c_analytics + "fSendEventGoogleRate()" }, C_UnityHost.m_javaCalls);
        // The bundle identifier set in the constructor ends two of the addresses.
        Assert.Equal(new[] { "http://games.example/game/com.example.game", "market://search?q=pub:SampleDev", "market://details?id=com.example.game" }, C_UnityHost.m_urls);
    }

    /// <summary>
    /// Each analytics sender is called once, in the order the expected lists follow.
    /// </summary>
    private static void f_SendEveryHit()
    {
        C_GoogleAnalitics.f_ScreenDefault();
        C_GoogleAnalitics.f_ScreenCur("Menu");
        C_GoogleAnalitics.f_Event("a", "b");
        C_GoogleAnalitics.f_Event("a", "b", "c");
        C_GoogleAnalitics.f_Event("a", "b", "c", "d");
        C_GoogleAnalitics.f_Event_Google();
        C_GoogleAnalitics.f_Event_DradetecSite();
        C_GoogleAnalitics.f_Event_BillingAdmob();
        C_GoogleAnalitics.f_Transaction("T1", "Coins", 1.5, 0.25, 1.25, "USD");
        C_GoogleAnalitics.f_Item("T1", "Pack", "P1", 1.5, 2, "USD");
    }

    [Fact]
    public void f_Analytics_SendersAndRepeatScreenHit()
    {
        string hit = c_analytics + "fScreenCur(com.example.game >>> 1.0)";
        f_Start();
        f_SendEveryHit();
        // Start's fInit got 30, so repeats fall at 30 and 60; f_Pass runs a timer due exactly at
        // the end, so both appear.
        C_UnityHost.f_Pass(60);
        Assert.Equal(new[] {
            hit,
            c_analytics + "fScreenCur(Menu)",
            c_analytics + "fSendEvent(a, b)",
            c_analytics + "fSendEvent(a, b, c)",
            c_analytics + "fSendEvent(a, b, c, d)",
            c_analytics + "fSendEventGoogleRate()",
            c_analytics + "fSendEventDradetecSite()",
            c_analytics + "fSendEventGoogleBilling()",
            c_analytics + "fTransaction(T1, Coins, 1.5, 0.25, 1.25, USD)",
            c_analytics + "fItem(T1, Pack, P1, 1.5, 2, USD)",
            hit,
            hit }, C_UnityHost.m_javaCalls);
    }

    [Fact]
    public void f_JavaCallback_PrintsTheString()
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        // Output is swapped so the print can be read, and restored in finally so a failed send
        // leaves later tests' output alone.
        Console.SetOut(output);
        try { m_scene[0].SendMessage("f_OnUnity", "hello"); }
        finally { Console.SetOut(console); }
        Assert.Equal("hello" + Environment.NewLine, output.ToString());
    }

    [Fact]
    public void f_OffAndroid_NothingReachesJava()
    {
        // This overrides the constructor's Android, so Start and every later call run off Android.
        Application.platform = RuntimePlatform.LinuxEditor;
        C_UnityHost.m_javaAnswers["fGetBannerHeight"] = 50;
        m_scene[0].SendMessage("Start");
        m_scene[0].SendMessage("OnApplicationPause", true);
        C_ManagerDradetec.f_InterShow();
        C_ManagerDradetec.f_ToastShow("Saved", 1);
        C_GoogleAnalitics.f_Event("a", "b");
        C_UnityHost.f_Pass(60);
        C_ManagerDradetec.f_QuitExit();
        // 50 is set as the answer, yet 0 comes back, so the height is not asked of Java.
        Assert.Equal(0, C_JavaAds.f_GetBannerHeight());
        Assert.Empty(C_UnityHost.m_javaCalls);
        Assert.True(C_UnityHost.m_isQuit);
    }

    [Fact]
    public void f_AdmobSavedAsZero_StartsNoAds()
    {
        // Saved before Start, so Start keeps 0 instead of writing 1 as in the first test.
        PlayerPrefs.SetInt("admob", 0);
        C_UnityHost.m_javaAnswers["fGetBannerHeight"] = 50;
        m_scene[0].SendMessage("Start");
        C_ManagerDradetec.f_InterShow();
        Assert.Equal(0, C_JavaAds.f_GetBannerHeight());
        Assert.DoesNotContain(C_UnityHost.m_javaCalls, _call => _call.StartsWith(c_ads));
        Assert.Equal(0, PlayerPrefs.GetInt("admob"));
    }

    [Theory]
    [InlineData(SystemLanguage.Russian, "Выйти с игры., Вы увереные что хотите выйти ?, Выйти, Продолжить)")]
    [InlineData(SystemLanguage.Portuguese, "Sair do jogo., Você tem certeza que quer sair ?, Saia, Continuar)")]
    [InlineData(SystemLanguage.Spanish, "Salir del juego., Seguro que quieres salir ?, Fuera, Continuar)")]
    public void f_QuitDialog_TextsOfTheSystemLanguage(SystemLanguage _language, string _texts)
    {
        // This is set before Start, so the dialog texts come from this language.
        Application.systemLanguage = _language;
        f_Start();
        C_ManagerDradetec.f_QuitExitTry();
        Assert.Equal(new[] { c_dialog + _texts }, C_UnityHost.m_javaCalls);
    }

    [Fact]
    public void f_QuitDialog_DeclineThenAcceptSendsNoAcceptEvent()
    {
        f_Start();
        C_ManagerDradetec.f_QuitExitTry();
        f_Answer("1");
        f_Answer("0");
        // Skip(1) leaves out the dialog call; after the decline, the accept sends no AppQuit True,
        // 0 event.
        Assert.Equal(new[] { c_analytics + "fSendEvent(AppQuit, False)", c_ads + "fFinish()" }, C_UnityHost.m_javaCalls.Skip(1));
        Assert.True(C_UnityHost.m_isQuit);
    }

    [Fact]
    public void f_QuitDialog_EventPlus8OnceAfterTheFirstDecline()
    {
        f_Start();
        C_ManagerDradetec.f_QuitExitTry();
        f_Answer("1");
        // Seven seconds after the first decline, the +8 event has not been sent.
        C_UnityHost.f_Pass(7);
        f_Answer("2");
        Assert.DoesNotContain(c_analytics + "fSendEvent(AppQuit, True, +8)", C_UnityHost.m_javaCalls);
        C_UnityHost.f_Pass(1);
        Assert.Equal(c_analytics + "fSendEvent(AppQuit, True, +8)", C_UnityHost.m_javaCalls.Last());
        C_UnityHost.f_Pass(20);
        // Twenty more seconds bring no second +8 event, and the answer 2 did not quit.
        Assert.Single(C_UnityHost.m_javaCalls, c_analytics + "fSendEvent(AppQuit, True, +8)");
        Assert.False(C_UnityHost.m_isQuit);
    }

    [Fact]
    public void f_QuitDialog_NonNumericAnswerThrows()
    {
        f_Start();
        C_ManagerDradetec.f_QuitExitTry();
        // The exception reaches the test as FormatException because the stub's f_Call passes it
        // unwrapped.
        Assert.Throws<FormatException>(() => f_Answer("yes"));
    }

    [Fact]
    public void f_Analytics_SendersDropTheirHitBeforeInit()
    {
        // With no f_Start, analytics was never initialized, so each sender drops its hit.
        f_SendEveryHit();
        Assert.Empty(C_UnityHost.m_javaCalls);
    }

    [Fact]
    public void f_Analytics_OneTimerAtATimeStoppedBySessionStop()
    {
        string hit = c_analytics + "fScreenCur(com.example.game >>> 1.0)";
        // The component sits on a bare object outside the scene, so no Start init runs.
        C_GoogleAnalitics analytics = new GameObject("Analytics").AddComponent<C_GoogleAnalitics>();
        analytics.f_Init("UA-1", C_GoogleAnalitics.FromInstalled.Google, 10);
        // The second f_Init leaves one repeat timer: at a 10-second step, 30 seconds give 3 hits,
        // not 6.
        analytics.f_Init("UA-1", C_GoogleAnalitics.FromInstalled.Amazon, 10);
        C_UnityHost.f_Pass(30);
        Assert.Equal(3, C_UnityHost.m_javaCalls.Count(_call => _call == hit));
        analytics.f_SessionStop();
        C_UnityHost.f_Pass(60);
        // Only one more hit follows in 60 seconds, where a running 10-second repeat would give
        // six.
        Assert.Equal(4, C_UnityHost.m_javaCalls.Count(_call => _call == hit));
    }
}
