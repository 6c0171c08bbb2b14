// Stand-in for the Unity engine, written for this project: a UI slider from 0 to 1.
namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        float current;

        public float value
        {
            get { return current; }
            set { current = Mathf.Clamp01(value); }
        }
    }
}
