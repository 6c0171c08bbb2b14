using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>Scene 0: the loader with its slider, which opens the Tutorial or GamePanel.</summary>
    public static class LoaderScene
    {
        public static void Build()
        {
            Make.Add<tutorialLoader>("Loader").slider = Make.Rect("LoadingBar", null).gameObject.AddComponent<Slider>();
        }
    }
}
