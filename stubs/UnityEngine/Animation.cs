// Stand-in for the Unity engine, written for this project: a legacy clip player that only
// remembers that it was told to play.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        [System.NonSerialized]
        bool playing;

        public bool isPlaying { get { return playing; } }

        public bool Play(string animation = null)
        {
            playing = true;
            return true;
        }
    }
}
