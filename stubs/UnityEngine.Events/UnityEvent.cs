// Stand-in for the Unity engine, written for this project: an event with listeners added from code.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    // Listeners added from code are not copied when the owner is instantiated, as in Unity.
    [System.Serializable]
    public class UnityEvent
    {
        [System.NonSerialized]
        List<UnityAction> calls;

        List<UnityAction> Calls
        {
            get { return calls ?? (calls = new List<UnityAction>()); }
        }

        public void AddListener(UnityAction call)
        {
            Calls.Add(call);
        }

        // Removes every listener equal to call (same method on the same target).
        public void RemoveListener(UnityAction call)
        {
            Calls.RemoveAll(c => c == call);
        }

        // Calls the listeners in the order they were added; changes made meanwhile apply from the next Invoke.
        public void Invoke()
        {
            foreach (UnityAction call in Calls.ToArray())
                call();
        }
    }

    [System.Serializable]
    public class UnityEvent<T0>
    {
        [System.NonSerialized]
        List<UnityAction<T0>> calls;

        List<UnityAction<T0>> Calls
        {
            get { return calls ?? (calls = new List<UnityAction<T0>>()); }
        }

        public void AddListener(UnityAction<T0> call)
        {
            Calls.Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            Calls.RemoveAll(c => c == call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in Calls.ToArray())
                call(arg0);
        }
    }
}
