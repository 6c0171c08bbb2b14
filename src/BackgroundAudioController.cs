/*
 * Starts the background music and sets volumes every frame: music volume follows musicOff, and the
 * shield and time effects follow soundOff. All four sources come from AudioManager.
 */
using UnityEngine;

public class BackgroundAudioController : MonoBehaviour {

    public AudioSource audio1
    {
        get
        {
            // Each property forwards to AudioManager, so the first read loads the source, and
            // Update's first frame loads all four.
            return AudioManager.c.backAudio1Sound;
        }
    }
    public AudioSource audio2
    {
        get
        {
            return AudioManager.c.backAudio2Sound;
        }
    }
    public AudioSource audioShield
    {
        get
        {
            return AudioManager.c.shieldAudio;
        }
    }
    public AudioSource audioTime
    {
        get
        {
            return AudioManager.c.TimeAudio;
        }
    }

    public static System.Random rand = new System.Random();
    // Use this for initialization
    void Start () {
        audio1.Play();
    }
	
	// Update is called once per frame
	void Update () {
		if(CatController.musicOff)
        {
            audio1.volume = 0;
            audio2.volume = 0;
        }
        else
        {
            audio1.volume = 1;
            audio2.volume = 1;

        }
        if(CatController.soundOff)
        {
            audioShield.volume = 0;
            audioTime.volume = 0;
        }
        else
        {
            audioShield.volume = 1;
            audioTime.volume = 1;

        }
    }
}
