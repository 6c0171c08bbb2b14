// Stand-in for the Unity engine, written for this project: the global audio pause switch.
namespace UnityEngine
{
    public static class AudioListener
    {
        public static bool pause;
    }
}
