// Stand-in for the Unity engine, written for this project: facts about the running player.
namespace UnityEngine
{
    public static class Application
    {
        // Set by the engine host, not by game code.
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
    }
}
