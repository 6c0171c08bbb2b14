// Stand-in for the Unity engine, written for this project: an event with listeners added from code.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    // Listeners added from code are not copied when the owner is instantiated, as in Unity.
    [System.Serializable]
    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        // Removes every listener equal to call (same method on the same target).
        public void RemoveListener(UnityAction call)
        {
            calls.RemoveAll(c => c == call);
        }

        // Calls the listeners in the order they were added; changes made meanwhile apply from the next Invoke.
        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
                call();
        }
    }

    [System.Serializable]
    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            calls.Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            calls.RemoveAll(c => c == call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray())
                call(arg0);
        }
    }
}
