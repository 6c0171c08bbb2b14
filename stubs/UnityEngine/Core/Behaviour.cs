// Stand-in for the Unity engine, written for this project: a component that can be switched off.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value)
                    return;
                on = value;
                World.Refresh(gameObject);
            }
        }
    }
}
