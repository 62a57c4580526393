// Stand-in for the Unity engine: the host's side, which Unity itself keeps hidden. The clock that
// the host moves on, and what the scripts leave for the host and the tests to read.
namespace UnityEngine{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public static class C_UnityHost
    {
        private class C_Timer
        {
            public float m_time;
            public MonoBehaviour m_owner;
            public string m_coroutine;
            public Action m_action;
        }

        private static List<C_Timer> m_timers = new List<C_Timer>();
        private static float m_time = 0;

        // Each Java call as "class.method(arguments)", in order.
        public static List<string> m_javaCalls = new List<string>();
        // The answer of a typed Java call, by method name; a method not set answers the type's default.
        public static Dictionary<string, object> m_javaAnswers = new Dictionary<string, object>();
        public static List<string> m_urls = new List<string>();
        public static bool m_isQuit = false;

        // Moves the clock on, running in time order each coroutine step and Invoke call whose time
        // it passes.
        public static void f_Pass(float _seconds)
        {
            float end = m_time + _seconds;
            C_Timer next;
            while ((next = m_timers.Where(_timer => _timer.m_time <= end).OrderBy(_timer => _timer.m_time).FirstOrDefault()) != null)
            {
                m_timers.Remove(next);
                m_time = next.m_time;
                next.m_action();
            }
            m_time = end;
        }

        // A new scene: no timers, no Java calls or answers, no saved prefs, and the player has not quit.
        public static void f_Reset()
        {
            m_timers.Clear();
            m_time = 0;
            m_javaCalls.Clear();
            m_javaAnswers.Clear();
            m_urls.Clear();
            m_isQuit = false;
            PlayerPrefs.m_ints.Clear();
        }

        // Runs a coroutine up to its next yield; a WaitForSeconds puts the step after it off.
        internal static void f_Step(MonoBehaviour _owner, string _coroutine, IEnumerator _routine)
        {
            if (_routine.MoveNext())
            {
                WaitForSeconds wait = _routine.Current as WaitForSeconds;
                f_At(wait == null ? 0 : wait.m_seconds, _owner, _coroutine, () => f_Step(_owner, _coroutine, _routine));
            }
        }

        internal static void f_At(float _delay, MonoBehaviour _owner, string _coroutine, Action _action)
        {
            m_timers.Add(new C_Timer { m_time = m_time + _delay, m_owner = _owner, m_coroutine = _coroutine, m_action = _action });
        }

        internal static void f_Stop(MonoBehaviour _owner, string _coroutine)
        {
            m_timers.RemoveAll(_timer => _timer.m_owner == _owner && _timer.m_coroutine == _coroutine);
        }
    }
}
