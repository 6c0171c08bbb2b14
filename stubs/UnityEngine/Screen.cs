// Stand-in for the Unity engine, written for this project: the screen size in pixels (a portrait phone by default).
namespace UnityEngine
{
    public static class Screen
    {
        // Set by the engine host, not by game code.
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }
}
