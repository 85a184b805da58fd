// Stand-in for the Unity engine's events (UnityEngine.Events): UnityEvent keeps the listeners that the game adds.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events {
    public delegate void UnityAction();

    public abstract class UnityEventBase {
        internal readonly List<Delegate> listeners = new List<Delegate>();

        internal void Add(Delegate d) { if (d != null) listeners.Add(d); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase {
        public void AddListener(UnityAction call) { Add(call); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase {
    }
}
