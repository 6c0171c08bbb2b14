// Stand-in for the Unity engine, written for this project: a sound asset.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
