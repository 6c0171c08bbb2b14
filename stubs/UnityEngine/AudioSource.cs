// Stand-in for the Unity engine, written for this project: a sound player; it only keeps state, no sound is made.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        // A copy made by Instantiate starts silent.
        [System.NonSerialized]
        bool playing;

        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            playing = true;
        }

        public void Stop()
        {
            playing = false;
        }
    }
}
