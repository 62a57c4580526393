// Stand-in for Unity's bridge to Java, which here plays the game's Android Java plugin: a call is
// printed and kept, and reaches no Java.
namespace UnityEngine{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;

    public class AndroidJavaObject
    {
        private string m_className;
        private string m_label;

        internal AndroidJavaObject(string _className, string _label)
        {
            m_className = _className;
            m_label = _label;
        }

        public override string ToString()
        {
            return m_label;
        }

        // A handle on the object that the field holds, such as the current activity.
        public T GetStatic<T>(string _field)
        {
            return (T)(object)new AndroidJavaObject(m_className, m_className + "." + _field);
        }

        public void CallStatic(string _method, params object[] _args)
        {
            f_Call(_method, _args);
        }

        // An object answer is a new handle on the same class, on which later calls are made.
        public T CallStatic<T>(string _method, params object[] _args)
        {
            f_Call(_method, _args);
            if (typeof(T) == typeof(AndroidJavaObject)) { return (T)(object)new AndroidJavaObject(m_className, m_className + "." + _method + "()"); }
            return C_UnityHost.m_javaAnswers.TryGetValue(_method, out object answer) ? (T)answer : default(T);
        }

        private void f_Call(string _method, object[] _args)
        {
            string call = m_className + "." + _method + "(" + f_Text(_args) + ")";
            Console.WriteLine("Java: " + call);
            C_UnityHost.m_javaCalls.Add(call);
        }

        // Arrays are spelled out in brackets. A long ends in L, as in Java, since the Java method is
        // looked up by the arguments' types and a long parameter is not an int one.
        private static string f_Text(IEnumerable _args)
        {
            List<string> texts = new List<string>();
            foreach (object arg in _args)
            {
                texts.Add(arg is Array ? "[" + f_Text((Array)arg) + "]" : Convert.ToString(arg, CultureInfo.InvariantCulture) + (arg is long ? "L" : ""));
            }
            return string.Join(", ", texts);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string _className) : base(_className, _className)
        {
        }
    }
}
