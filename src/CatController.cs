/*
 * Drives the swinging cat. Each frame it swings the pivot on a sine wave, lowers the cat along the
 * rope while the mouse button is held, runs the safe-mode and slow-time timers, and copies the
 * sound setting onto its audio sources. On Win it awards stars, coins and score and saves through
 * SavingGame. setLine is called when the rope hooks a new anchor: it reattaches the line and the
 * pivot, adds score and counts quick hooks to start the fever effect. Cat components read and
 * write its public flags (isCatAlive, Win, wasShield, isGround) and call endLine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CatController : MonoBehaviour
{
    #region Singleton
    public static CatController c_;
    /// <summary>
    /// Returns the instance set in Awake, or searches the scene if none is set yet.
    /// </summary>
    public static CatController c
    {
        get
        {
            if (c_ == null)
                c_ = FindObjectOfType<CatController>();
            return c_;
        }
    }
    #endregion
    #region Public member
    public Animator anim;
    public float delta = 1.5f;
    public float direction = 1;
    public float downSpeed = 5f;
    public bool isCatAlive = true;
    /// <summary>
    /// While this is true the safe-mode timer does not count down. Update clears it on the first
    /// press, so safe mode lasts until that press plus the remaining time.
    /// </summary>
    public bool safeModeIsActive = true;
    /// <summary>
    /// Safe mode is derived from the remaining time. Setting it true plays the animation and grants
    /// 3 s. Setting it false only clears safeModeIsActive and leaves the time as it is.
    /// </summary>
    public  bool safeMode
    {
        get
        {
            return safeModeTime > 0;
        }
        set
        {
            if (value)
            {
                safeModeAnim.Play("CatSafeMode");
                safeModeTime = 3f;
            }
            safeModeIsActive = value;
        }
    }
    private bool lastSound = true;
    /// <summary>
    /// Multiplies the swing phase: 3 normally, 1 during slowTime. It is static, so Start resets it
    /// on every scene load.
    /// </summary>
    static public float speed=3f;
    private Quaternion startPos;
    public GameObject Cat;
    public GameObject _ground;
    public LineController line;
    public List<GameObject> Kitties;
    public GameObject[] kittiesFinishPoints;
    public List<GameObject> kittiesAttachPoints;
    public Levels _levels;
    public int score;
    public int coints;
    public bool Win;
    public bool notKitties;
    public static bool soundOff;
    public static bool musicOff;
    public AudioSource ilinishSound, deathSound, coinCollect, looseSound, winSound, shieldAudio, timesound; 

    public int currentLvl;

    public GameObject feverEffects;
    public bool wasShield;
    public GameObject shieldObj, shieldParticle,slowTrail;

    public Animator _timer;
    public Slider _timerBar;
    public bool isTutorial;
    public static bool isLoadBonus = false;

    public bool isBonusLvl;
    public Text bonusCoint;
    public GameObject doubleCointParticle;
    public bool isGround;
    public Animation safeModeAnim;
    float safeModeTime;
    float feverTime;
    int feverCount;
    #endregion
    #region private member
    float time;
    public bool dontRotate, dontMove;
    public Vector3 silkinish;
    bool isBonusSaved;
    public bool checkedPoint;

    public bool doubleCointGeted;
    bool writedNewData;
   
    private void Awake()
    {
        // Awake assigns the singleton before any Start, so other scripts' lookups through c find
        // this instance.
        c_ = this;
    }
    #endregion
    #region Functions 
    void Start()
    {
        notKitties = false;
        startPos = transform.rotation;
        line.addArqon(transform.parent.gameObject,Cat);
        Win = false;
        isCatAlive = true;
        Kitties = new List<GameObject>();
        // The tutorial skips saved progress and preferences; soundOff keeps its current static
        // value.
        if (!isTutorial)
        {
            score = SavingGame._savingGame.levels.score;
            coints = 0;
            currentLvl = SavingGame._savingGame.levels.currentLvl;
            // A missing preference key defaults to 1, which means on, so soundOff and musicOff
            // start false.
            if (!PlayerPrefs.HasKey("sound"))
                PlayerPrefs.SetInt("sound", 1);
            if (!PlayerPrefs.HasKey("music"))
                PlayerPrefs.SetInt("music", 1);
            soundOff = PlayerPrefs.GetInt("sound") == 0;
            musicOff = PlayerPrefs.GetInt("music") == 0;
            // lastSound holds the last soundOff value that was applied. Starting it at the
            // opposite value makes the first Update apply the volumes.
            lastSound = !soundOff;
        }

        speed = 3f;
    }
    public float vatiTime=0f;

    void Update()
    {
        // The countdown starts only once safeModeIsActive is cleared; at zero the idle animation
        // is played.
        if (!safeModeIsActive && safeMode)
        {
            safeModeTime -= Time.deltaTime;
            if (safeModeTime <= 0f)
            {
                safeModeAnim.Play("CatIddle_");
            }
        }

        // Volumes change only when soundOff differs from the last applied value, not every frame.
        if (soundOff && soundOff != lastSound)
        {
            lastSound = soundOff;
            ilinishSound.volume=0f;
            deathSound.volume=0f;
            coinCollect.volume=0f;
            looseSound.volume=0f;
            winSound.volume=0f;
            if (timesound!=null)
                timesound.volume=0f;
            if (shieldAudio != null)
                shieldAudio.volume = 0f;
        }
        else if(soundOff != lastSound)
        {
            lastSound = soundOff;
            ilinishSound.volume=1f;
            deathSound.volume = 1f;
            coinCollect.volume = 1f;
            looseSound.volume = 1f;
            winSound.volume = 1f;
            if (timesound != null)
                timesound.volume = 1f;
            if (shieldAudio != null)
                shieldAudio.volume = 1f;
        }
        if (UI_Controller.gamePlayed)
        {
            if (isCatAlive && !Win)
            {
                // During slow time the bar drains from 1 to 0 over the 5 s set in slowTime.
                if (speed == 1f)
                {
                    vatiTime-=Time.deltaTime;
                    _timerBar.value = vatiTime / 5f;
                }
                
               
                
                silkinish = Vector3.zero;
                if (!dontRotate)
                {
                    // The phase advances by deltaTime × speed and the tilt is direction × delta ×
                    // sin(phase) in degrees. E.g. delta 1.5 at phase π/2 gives 1.5°, and the cat's
                    // yaw then turns 1.875°.
                    time += Time.deltaTime * speed;
                    silkinish.z = (direction * (delta * Mathf.Sin(time)));
                    transform.rotation = Quaternion.Euler(silkinish);
                    Cat.transform.localRotation = Quaternion.Euler(new Vector3(0f, silkinish.z * 1.25f, 0f));

                }
           
                // Holding the button moves the cat down its own axis at downSpeed units per
                // second. The first press also ends the safe-mode hold.
                if (Input.GetMouseButton(0)&&!dontMove)
                {
                    Cat.transform.Translate(Vector3.down * downSpeed * Time.deltaTime, Space.Self);
                    safeModeIsActive = false;
                }
                // Measures the time since the last hook; setLine reads and resets it for the fever
                // count.
                feverTime += Time.deltaTime;
            }
            else
            {
                if (Win)
                {
                    Cat.transform.rotation = Quaternion.Euler(Vector3.zero);
                    // writedNewData makes the win bookkeeping run once.
                    if (!writedNewData)
                    {
                        int starCount = Kitties.Count;
                        // A win with no kittens outside a boss level becomes a loss. The return
                        // skips the animator update for this frame.
                        if (starCount == 0&&!LevelDesigner.isBosLvl)
                        {
                            Win = false;
                            isCatAlive = false;
                            notKitties = true;
                            if(!soundOff)
                            looseSound.Play();
                            return;
                        }
                        FindObjectOfType<BackgroundAudioController>().audio1.Stop();
                        FindObjectOfType<BackgroundAudioController>().audio2.Play();
                        if (!isTutorial)
                        {
                            // Stars only ever rise. The total becomes Coints.stars − old + new;
                            // e.g. a total of 10 with old 1 and new 3 gives 12.
                            if (SavingGame._savingGame.levels._levels[SavingGame._savingGame.levels.currentLvl].stars < starCount)
                            {
                                SavingGame._savingGame.levels.maxStars = Coints.stars - SavingGame._savingGame.levels._levels[SavingGame._savingGame.levels.currentLvl].stars + starCount;
                                SavingGame._savingGame.levels._levels[SavingGame._savingGame.levels.currentLvl].stars = starCount;
                            }
                            coin.Coin += coints;
                            SavingGame._savingGame.levels._levels[currentLvl].coins += coints;
                            SavingGame._savingGame.levels.score = score;

                            SavingGame._savingGame.saveGame();
                        }
                        if (isBonusLvl)
                        {
                            bonusCoint.text = coints.ToString();
                        }
                        Cat.transform.parent = null;
                        if (_ground != null)
                            Cat.transform.position = new Vector3(Cat.transform.position.x, _ground.transform.position.y + 1f, Cat.transform.position.z - 5f);
                        writedNewData = true;

                        // Kitten i goes to finish point i, so kittiesFinishPoints must be at least
                        // as long as Kitties.
                        for (int i = 0; i < Kitties.Count; i++)
                        {
                            Kitties[i].transform.parent = kittiesFinishPoints[i].transform;
                            Kitties[i].transform.position = kittiesFinishPoints[i].transform.position;
                            Kitties[i].transform.rotation = kittiesFinishPoints[i].transform.rotation;
                        }
                    }
                }
                // On a bonus level the coins are banked once even when the cat dies.
                if (!isCatAlive && isBonusLvl && !isBonusSaved)
                {
                    coin.Coin += coints;
                    bonusCoint.text = coints.ToString();
                    isBonusSaved = true;
                }
            }
            
            anim.SetBool("isDeath", !isCatAlive);
            anim.SetBool("Win", Win);
        }
    }
    /// <summary>
    /// The cat is detached before the pivot moves and then reattached, so it keeps its world
    /// position while the pivot jumps to the new anchor.
    /// </summary>
    public void setLine(GameObject _gameObject)
    {
        line.changeArqon(_gameObject, Cat);
        Cat.transform.parent = null;
        transform.position = _gameObject.transform.position;
        transform.parent = _gameObject.transform;
        Cat.transform.parent = this.gameObject.transform;
        if (_gameObject.GetComponentInParent<Enemy>() != null)
        {
            _gameObject.GetComponentInParent<Enemy>().isHitted = true;
        }
        if (!isTutorial)
        {
            score = score + SavingGame._savingGame.levels.currentLvl + 1;
        }
            if(!soundOff)
        ilinishSound.Play();
        // Only hooks taken within 5 units of the cat count toward fever. A hook within 2 s of the
        // previous one raises the count and a slower one resets it; the fourth quick hook in a row
        // starts playFaver.
        if(Vector3.Distance(transform.position,Cat.transform.position)<=5f)
        {
            if (feverTime <=2f)
            {
                feverCount++;
                feverTime = 0f;

            }
            else
            {
                feverTime = 0f;
                feverCount = 0;
            }
            if (feverCount == 4)
            {
                feverCount = 0;
                feverTime = 0f;
                StartCoroutine("playFaver");
            }
        }
    }

    /// <summary>
    /// Adds the collected coins a second time and shows the doubled amount. It works once per level
    /// and not when no coins were taken.
    /// </summary>
    public void doubleCoint()
    {
        if (!doubleCointGeted && coints !=0)
        {
            doubleCointParticle.SetActive(true);
            coin.Coin += coints;
            SavingGame._savingGame.saveGame();
            if (bonusCoint != null)
                bonusCoint.text = (2 * coints).ToString();
            if (FindObjectOfType<UI_Controller>() != null)
                FindObjectOfType<UI_Controller>().lousePnlCointTxt.text = "+" + (2 * coints).ToString();
            doubleCointGeted = true;
        }
    }
   IEnumerator playFaver()
    {
        feverEffects.SetActive(true);
        yield return new WaitForSeconds(4f);
        feverEffects.SetActive(false);
    }
    /// <summary>
    /// Creates an anchor at the cat's position under the pivot and moves the old rope end onto it.
    /// lineEndTimer then destroys the old rope pieces 0.2 s later.
    /// </summary>
    public void endLine()
    {
        lineEnd = new GameObject("ThisIsEnd");
        lineEnd.transform.position = Cat.transform.position;
        lineEnd.transform.parent = this.gameObject.transform;
        line._oldArqon.end.transform.parent = lineEnd.transform;
        StartCoroutine("lineEndTimer");
    }
    IEnumerator lineEndTimer()
    {
        yield return new WaitForSeconds(0.2f);
        Destroy(line._oldArqon.end);
        Destroy(line._oldArqon.start);
        Destroy(line._oldArqon);
    }
    public void startSlow()
    {
        StartCoroutine(slowTime());
    }
    public void getShield()
    {
        shieldObj.SetActive(true);
        wasShield = true;
    }
    /// <summary>
    /// For 5 s, sets speed to 1, shows the trail and starts the timer animation, then restores
    /// speed 3.
    /// </summary>
    IEnumerator slowTime()
    {
        speed = 1f;
        slowTrail.SetActive(true);
        vatiTime = 5f;
        _timer.SetTrigger("clock_start");
        yield return new WaitForSeconds(5f);
        speed = 3;
        slowTrail.SetActive(false);
        _timer.SetTrigger("clock_end");

    }
    GameObject lineEnd;
	#endregion
}
