// Stand-in for the Unity engine, written for this project: a legacy clip player that remembers what it was told to play.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        [System.NonSerialized]
        bool playing;

        [System.NonSerialized]
        string playingClip;

        public bool isPlaying { get { return playing; } }

        // Plays the default clip.
        public bool Play()
        {
            playing = true;
            playingClip = null;
            return true;
        }

        public bool Play(string animation)
        {
            playing = true;
            playingClip = animation;
            return true;
        }

        public bool IsPlaying(string name)
        {
            return playing && playingClip == name;
        }
    }
}
