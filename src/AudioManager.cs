/*
 * Stores the game's sounds and is reached through the static accessor c. Each sound is a prefab
 * loaded from Resources by name on first use and kept as a child of this object. Button, reward
 * and coin sounds play as short-lived clones at the cat's position. The background, shield and
 * time sources are handed out through properties for other classes to play. Start hooks the button
 * sound onto the buttons that exist at that moment.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    public static AudioManager c_;
    public static AudioManager c
    {
        get
        {
            // The scene search only matters before Awake runs; Awake then sets the instance that
            // woke.
            if (c_ == null)
            {
                c_ = GameObject.FindObjectOfType<AudioManager>();
            }
            return c_;
        }
    }

    public string ButtonSoundName;
    AudioSource ButtonSound;
    public string RewardSoundName;
    AudioSource RewardSound;
    public string RewardForCoinName;
    AudioSource RewardForCoin;

    public string[] backAudioNames;
    AudioSource _backAudio1Sound = null;
    public AudioSource backAudio1Sound
    {
        get
        {
            if (_backAudio1Sound == null)
            {
                // One track name is picked at random on first access and cached from then on.
                // Random.Range excludes the upper bound, so every entry can be chosen, and the
                // array needs at least one name.
                LoadAudio(backAudioNames[Random.Range(0, backAudioNames.Length)], out _backAudio1Sound);
            }
            return _backAudio1Sound;
        }
    }
    public string backAudio2Name;
    AudioSource _backAudio2Sound = null;
    public AudioSource backAudio2Sound
    {
        get
        {
            if (_backAudio2Sound == null)
            {
                LoadAudio(backAudio2Name, out _backAudio2Sound);
            }
            return _backAudio2Sound;
        }
    }
    public string shieldAudioName;
    AudioSource _shieldAudio = null;
    public AudioSource shieldAudio
    {
        get
        {
            if (_shieldAudio == null)
            {
                LoadAudio(shieldAudioName, out _shieldAudio);
            }
            return _shieldAudio;
        }
    }
    public string TimeAudioName;
    AudioSource _TimeAudio = null;
    public AudioSource TimeAudio
    {
        get
        {
            if (_TimeAudio == null)
            {
                LoadAudio(TimeAudioName, out _TimeAudio);
            }
            return _TimeAudio;
        }
    }

    void Awake()
    {
        c_ = this;
    }


    public void PlayAudio(AudioSource needAudio)
    {
        // The stored source is not played itself: a clone is placed at the cat, activated and
        // destroyed after 5 seconds, which cuts off anything longer.
        var clone = Object.Instantiate(needAudio.gameObject);

        clone.transform.position = CatController.c.transform.position;
        clone.SetActive(true);
        Object.Destroy(clone, 5);
    }

    void Start()
    {
        // FindObjectsOfTypeAll also finds inactive buttons. A name containing DontAddAudio opts a
        // button out, and buttons made after Start get no listener.
        Button[] buttons = Resources.FindObjectsOfTypeAll<Button>();
        foreach (var item in buttons)
        {

            if (item.gameObject.name.IndexOf("DontAddAudio") < 0)
                item.onClick.AddListener(PlayButtonSound);
        }

    }
    

    public void PlayButtonSound()
    {
        if (CatController.soundOff)
            return;
        if (ButtonSound == null)
        {
            LoadAudio(ButtonSoundName, out ButtonSound);
        }
        PlayAudio(ButtonSound);

    }
    public void PlayRewardSound()
    {
        if (CatController.soundOff)
            return;
        if (RewardSound == null)
        {
            LoadAudio(RewardSoundName, out RewardSound);
        }
        if (RewardSound == null)
        {
            Debug.Log("RewardSoundNotLoaded");
        }
        PlayAudio(RewardSound);
    }
    
    public void RewardForCoins()
    {
        if (CatController.soundOff)
            return;
        if (RewardForCoin == null)
        {
            LoadAudio(RewardForCoinName, out RewardForCoin);
        }
        PlayAudio(RewardForCoin);
    }

    public void LoadAudio(string loadPath, out AudioSource loadedAudio)
    {
        loadedAudio = (Instantiate(Resources.Load(loadPath, typeof(GameObject)), transform) as GameObject).GetComponent<AudioSource>();
    }
}
