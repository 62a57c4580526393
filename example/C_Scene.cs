// The start of the program. It does Unity's part and no more: builds the scene, sends Start, then
// reads standard input a line at a time until Application.Quit is called or the input ends.
using System;
using System.Globalization;
using SyvaDor;
using UnityEngine;

public static class C_Scene
{

    // One object carrying the manager, analytics and the Java callback, and a child carrying the popup.
    public static GameObject[] f_Build()
    {
        GameObject manager = new GameObject("ManagerDradetec");
        manager.AddComponent<C_ManagerDradetec>();
        manager.AddComponent<C_GoogleAnalitics>();
        manager.AddComponent<C_CallbackOnUnity>();
        GameObject popUps = new GameObject("PopUps", manager);
        popUps.AddComponent<C_PopUps>();
        return new GameObject[] { manager, popUps };
    }

    static void Main()
    {
        Application.platform = RuntimePlatform.Android;
        Application.bundleIdentifier = "com.example.game";
        Application.version = "1.0";
        GameObject[] scene = f_Build();
        scene[0].SendMessage("Start");

        string line;
        while (!C_UnityHost.m_isQuit && (line = Console.ReadLine()) != null)
        {
            // "pause", "resume", "wait N", or "OBJECT METHOD TEXT": the Java plugin's UnitySendMessage.
            string[] words = line.Split(' ', 3);
            try
            {
                if (words[0] == "pause" || words[0] == "resume") { scene[0].SendMessage("OnApplicationPause", words[0] == "pause"); }
                else if (words[0] == "wait") { C_UnityHost.f_Pass(float.Parse(words[1], CultureInfo.InvariantCulture)); }
                else { Array.Find(scene, _object => _object.name == words[0]).SendMessage(words[1], words.Length > 2 ? words[2] : ""); }
            }
            catch (Exception e)
            {
                // Unity logs a script's exception and goes on with the next message.
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
    }
}
