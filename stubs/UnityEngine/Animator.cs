// Stand-in for the Unity engine, written for this project: an animation state machine, reduced to its parameters.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        [System.NonSerialized]
        Dictionary<string, bool> bools;

        Dictionary<string, bool> Bools
        {
            get { return bools ?? (bools = new Dictionary<string, bool>()); }
        }

        public void SetBool(string name, bool value)
        {
            Bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return Bools.TryGetValue(name, out bool v) && v;
        }

        // A trigger is a bool that is set; with no transitions to consume it, it stays set.
        public void SetTrigger(string name)
        {
            Bools[name] = true;
        }
    }
}
