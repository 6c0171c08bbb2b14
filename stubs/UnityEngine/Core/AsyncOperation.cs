// Stand-in for the Unity engine, written for this project: a scene load that takes a few frames.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal readonly string scene;
        internal int framesLeft = 4;

        internal AsyncOperation(string scene)
        {
            this.scene = scene;
        }

        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}
