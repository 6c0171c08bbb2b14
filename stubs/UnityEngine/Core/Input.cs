// Stand-in for the Unity engine, written for this project: the finger (mouse button 0) and keys,
// set by the host and read by the scripts during a frame.
namespace UnityEngine
{
    public static class Input
    {
        internal static bool finger, fingerBefore;
        internal static KeyCode keyThisFrame = KeyCode.None;

        public static bool GetMouseButton(int button)
        {
            return button == 0 && finger;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && finger && !fingerBefore;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !finger && fingerBefore;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return key != KeyCode.None && key == keyThisFrame;
        }
    }
}
