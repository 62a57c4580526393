// Stand-in for the Unity engine, which is not on this machine: GameObject, MonoBehaviour and
// WaitForSeconds, with only the members that src/ and the example call.
namespace UnityEngine{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;

    public class GameObject
    {
        public string name;
        private List<GameObject> m_children = new List<GameObject>();
        private List<MonoBehaviour> m_components = new List<MonoBehaviour>();

        public GameObject(string _name, GameObject _parent = null)
        {
            name = _name;
            if (_parent != null) { _parent.m_children.Add(this); }
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            component.m_gameObject = this;
            m_components.Add(component);
            return component;
        }

        // Calls the method, public or private, on each component that has it, as Unity does.
        public void SendMessage(string _method, object _value = null)
        {
            foreach (MonoBehaviour component in m_components)
            {
                component.f_Call(_method, _value);
            }
        }

        // Own components first, then the children's.
        internal T f_Find<T>()
        {
            foreach (MonoBehaviour component in m_components)
            {
                if (component is T found) { return found; }
            }
            foreach (GameObject child in m_children)
            {
                T found = child.f_Find<T>();
                if (found != null) { return found; }
            }
            return default(T);
        }
    }

    public class MonoBehaviour
    {
        internal GameObject m_gameObject;

        public static void print(object _message)
        {
            Console.WriteLine(_message);
        }

        public T GetComponentInChildren<T>()
        {
            return m_gameObject.f_Find<T>();
        }

        // Runs the named IEnumerator method at once up to its first yield, as Unity does.
        public void StartCoroutine(string _method, object _value)
        {
            C_UnityHost.f_Step(this, _method, (IEnumerator)f_Call(_method, _value));
        }

        public void StopCoroutine(string _method)
        {
            C_UnityHost.f_Stop(this, _method);
        }

        public void Invoke(string _method, float _time)
        {
            C_UnityHost.f_At(_time, this, null, () => f_Call(_method));
        }

        // Calls the method, public or private, if this behaviour has it; its exceptions pass unwrapped.
        internal object f_Call(string _method, object _value = null)
        {
            MethodInfo method = GetType().GetMethod(_method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) { return null; }
            return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { _value }, null);
        }
    }

    public class WaitForSeconds
    {
        internal float m_seconds;

        public WaitForSeconds(float _seconds)
        {
            m_seconds = _seconds;
        }
    }
}
