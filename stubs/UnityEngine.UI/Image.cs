// Stand-in for the Unity engine, written for this project: a UI image, optionally partly filled.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;

        float fill = 1f;

        // Share of the image shown, kept within 0..1.
        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }
    }
}
