// Stand-in for Unity's UI and events, not the real engine: the components and events that the game's
// scripts use. Nothing is drawn: the start shows their state as text.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
    }

    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class InputField : MonoBehaviour
    {
        string m_Text = string.Empty;
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();

        /// <summary>Setting a new text raises onValueChanged.</summary>
        public string text
        {
            get { return m_Text; }
            set
            {
                if (m_Text == value) return;
                m_Text = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Toggle : MonoBehaviour
    {
        bool m_IsOn = true;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        /// <summary>Setting a new state raises onValueChanged.</summary>
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        readonly List<(Delegate call, object[] arguments)> persistentCalls = new List<(Delegate, object[])>();
        protected readonly List<Delegate> listeners = new List<Delegate>();

        /// <summary>A call set in the scene, as the editor sets it on a button.</summary>
        public void AddPersistentListener(UnityAction call)
        {
            persistentCalls.Add((call, new object[0]));
        }

        /// <summary>A call set in the scene with its argument; Instantiate points both at the clone's parts.</summary>
        public void AddPersistentListener<T>(UnityAction<T> call, T argument)
        {
            persistentCalls.Add((call, new object[] { argument }));
        }

        /// <summary>Removes the listeners added from code, not the calls set in the scene, as in Unity.</summary>
        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        protected void InvokePersistentCalls()
        {
            foreach (var (call, arguments) in persistentCalls.ToArray())
            {
                call.Method.Invoke(call.Target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }

        internal UnityEventBase Clone(Func<object, object> remap)
        {
            var clone = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (var (call, arguments) in persistentCalls)
            {
                clone.persistentCalls.Add((Delegate.CreateDelegate(call.GetType(), remap(call.Target), call.Method), Array.ConvertAll(arguments, a => remap(a))));
            }
            return clone;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            InvokePersistentCalls();
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            InvokePersistentCalls();
            foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0);
        }
    }
}
