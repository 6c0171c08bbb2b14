// Stand-in for the Unity engine, written for this project: an animation state machine. Nothing is
// drawn here, so the parameters that the scripts set go nowhere.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value)
        {
        }

        public void SetTrigger(string name)
        {
        }
    }
}
