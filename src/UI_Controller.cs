/*
 * Drives the in-game interface for one level scene: it fills in level and boss labels at start,
 * slides the menu widgets off screen when play begins, and each frame watches the cat controller
 * for a win or a loss to open the matching panel. Most progress lives in SavingGame._savingGame
 * and PlayerPrefs, which this class reads and writes before reloading a scene. Rewarded and
 * interstitial ads go through abADManager.c, with the reward applied in the callback. A
 * five-second countdown (waitTime) drives the resume and double-coin offers, which Update hides
 * once it runs out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class UI_Controller : MonoBehaviour
{
    /// <summary>
    /// Calls Start on every level item by hand so each refreshes its display after progress
    /// changes; Update calls this after a win or loss.
    /// </summary>
    public void UpdateLevelItems()
    {
        foreach (var levelItem in allLevelItems)
        {
            levelItem.Start();
        }
    }
    [Header("Settings")]
    #region Settings
    public float UI_Move_Speed = 75;
    /// <summary>
    /// Number of in-level revives left; resume stops doing anything once it reaches zero.
    /// </summary>
    public int resumeCounter = 3;
    #endregion

    [Header("Panels and Objects")]
    public GameObject levelPanel;
    public GameObject tapPanel;
    public RectTransform customizeUI, coinsUI, skinVideoUI, starsUI, tutorialUI, removeAddsUI, levelUI, menuUI;
    public GameObject customizePanel, menuPanel, winPanel, losePanel, ScoreYozuvi;
    public GameObject[] resumeObj;
    public Text resumeTxt1;
    public Image resumeProgress;
    public Image coinDblProgress;
    public GameObject LoseRestarter;

    [Header("Texts")]
    public Text cointText;
    public Text lousePnlCointTxt, starText, currentLvl, nextLvl, scoreTxt, wonPnlScoreTxt, WinPanelTxt, tapPanelLvlTxt, loseKittinTxt, bossLevel, resumeCounterTxt;

    public List<LevelItems> allLevelItems = new List<LevelItems>();
    [Header("Sound")]
    public Image soundImg;
    [Header("Sound")]
    public Image musicImg;
    public Button soundBtn, musicBtn, playBtn;
    public Sprite soundOnNrmSprt, soundOffNrmSprt, musicOnNrmSprt, musicOffNrmSprt, soundOnPrsdSprt, soundOffPrsdSprt, musicOnPrsdSprt, musicOffPrsdSprt;

    [Header("Stars")]
    public GameObject star1, star1Particle, star2, star2Particle, star3, star3Particle;

    public GameObject videoReplay, videoReplayCounter, videoReplayTxt, GetSkinForAdButton;

    public static UI_Controller c_;
    /// <summary>
    /// Lazily finds the scene instance if Awake has not set c_ yet.
    /// </summary>
    public static UI_Controller c
    {
        get
        {
            if (c_ == null)
            {
                c_ = FindObjectOfType<UI_Controller>();
            }

            return c_;
        }

    }

    public Texture2D splashImg;
    private CatController catController;

    private Vector3 customizeUIStartPos, coinsUIStartPos, starsUIStartPos, levelUIStartPos, menuUIStartPos;
    public bool timing = true;

    bool isFirstPus = false;
    public static bool gamePlayed;
    public GameObject FreeCoinButton;
    public GameObject FreeCoins;
    public GameObject FreeCoinEffect;

    /// <summary>
    /// Decides whether the free-coin button shows, from the Time.time stored by GetFreeCoins. Since
    /// Time.time restarts each launch, a stored value at or above the current time counts as a
    /// previous session and shows the button. Otherwise it shows only once FreeCoinGiveTime has
    /// passed. Example: stored 100, give time 300: at 200 it stays hidden, at 500 it shows.
    /// </summary>
    void Awake()
    {
        c_ = this;

        if (FreeCoinButton != null) FreeCoinButton.SetActive(false);

        if (PlayerPrefs.GetFloat("FreeCoinTiming", 0f) >= Time.time)
        {
            if (FreeCoinButton != null) FreeCoinButton.SetActive(true);
            return;
        }

        if (PlayerPrefs.GetFloat("FreeCoinTiming") + settings.FreeCoinGiveTime < Time.time)
        {
            if (FreeCoinButton != null) FreeCoinButton.SetActive(true);
            return;
        }

    }

    public GameObject SkipLevelWindow;
    public GameObject BossTutorial;

    public List<GameObject> DisableOnBossLevelLose;

    public Animation AdNotReady;

    public bool needAskShield;

    public GameObject shieldWindow;

    /// <summary>
    /// gamePlayed is static and survives scene reloads, so it is reset here for each new level
    /// scene.
    /// </summary>
    void Start()
    {
        gamePlayed = false;
        catController = FindObjectOfType<CatController>();

        // currentLvl is zero-based; labels show it plus one.
        currentLvl.text = (SavingGame._savingGame.levels.currentLvl + 1).ToString();
        WinPanelTxt.text = I2.Loc.LocalizationManager.GetTranslation("level {N} completed!").Replace("{N}", (SavingGame._savingGame.levels.currentLvl + 1).ToString());

        levelPanel.GetComponent<Text>().text = I2.Loc.LocalizationManager.GetTranslation("Level {N}").Replace("{N}", (SavingGame._savingGame.levels.currentLvl + 1).ToString());

        nextLvl.text = (SavingGame._savingGame.levels.currentLvl + 2).ToString();
        tapPanelLvlTxt.text = I2.Loc.LocalizationManager.GetTranslation("Level {N}").Replace("{N}", (SavingGame._savingGame.levels.currentLvl + 1).ToString());

        // Every tenth shown level is a boss level. Example: currentLvl 19 shows level 20, labelled
        // boss level 2. Boss levels get no resume offers.
        if ((SavingGame._savingGame.levels.currentLvl + 1) % 10 == 0)
        {
            bossLevel.text = I2.Loc.LocalizationManager.GetTranslation("BOSS LEVEL {N}").Replace("{N}", ((SavingGame._savingGame.levels.currentLvl + 1) / 10).ToString());

            foreach (var item in resumeObj)
            {
                item.SetActive(false);
            }
        }
        else
        {
            bossLevel.gameObject.SetActive(false);
        }

        // Start positions are kept so the slide-back on a win can return widgets to where they
        // began.
        customizeUIStartPos = customizeUI.localPosition;
        coinsUIStartPos = coinsUI.localPosition;
        starsUIStartPos = starsUI.localPosition;
        levelUIStartPos = levelUI.localPosition;
        if (Application.platform == RuntimePlatform.Android)
        {
            removeAddsUI.gameObject.SetActive(false);
        }
        menuUIStartPos = menuUI.localPosition;
        isFirstPus = false;

        // The shield offer appears only when the player is replaying the level that holds the
        // stored loss count and has lost it at least loseTimesAskShield times.
        if (PlayerPrefs.GetInt("PlayingLevel", 0) == SavingGame._savingGame.levels.currentLvl && PlayerPrefs.GetInt("PlayingLevelLosetime") >= settings.loseTimesAskShield)
        {
            needAskShield = true;
        }

        if (SavingGame._savingGame.levels.currentLvl + 1 == 10)
        {
            BossTutorial.SetActive(true);
        }
    }

    public void UpdateCoinCount()
    {
        cointText.text = coin.Coin.ToString();
    }

    /// <summary>
    /// The window closes at once only if a reward is ready; otherwise it stays open. On reward the
    /// shield is applied, and if play has not begun, play starts the same way as startGame but
    /// without the shield check.
    /// </summary>
    public void startWithShield()
    {
        if (abADManager.c.isRewardReady)
        {
            shieldWindow.SetActive(false);
        }

        abADManager.c.ShowRewardedVidoe(() =>
       {
           if (!CatController.soundOff)
           {
               catController.shieldAudio.Play();
           }
           Instantiate(CatController.c.shieldParticle, CatController.c.transform.position, Quaternion.identity);
           CatController.c.getShield();
           if (!gamePlayed)
           {
               shieldWindow.SetActive(false);
               gamePlayed = true;
               levelPanel.SetActive(true);
               hideAllPanles();
               tapPanel.SetActive(false);
               tapPanelLvlTxt.gameObject.SetActive(false);
               StartCoroutine("stopMoving");
           }
       }, null);

    }

    /// <summary>
    /// Clearing needAskShield first lets startGame pass its shield check instead of reopening the
    /// window.
    /// </summary>
    public void cancelShield()
    {
        needAskShield = false;
        shieldWindow.SetActive(false);
        startGame();
    }

    /// <summary>
    /// Runs only once per scene because of gamePlayed. It can stop at the shield window, and
    /// cancelShield or startWithShield then finish the start.
    /// </summary>
    public void startGame()
    {
        if (!gamePlayed)
        {
            if (needAskShield)
            {
                shieldWindow.SetActive(true);
                return;
            }
            gamePlayed = true;
            levelPanel.SetActive(true);
            hideAllPanles();
            tapPanel.SetActive(false);
            tapPanelLvlTxt.gameObject.SetActive(false);
            StartCoroutine("stopMoving");
        }


    }

    bool stopedMooving = false;
    bool moveBack = false;
    bool videoHided = false;
    SpriteState state1, state2;
    float waitTime;

    /// <summary>
    /// Ends the slide-out of the menu widgets three seconds after play begins.
    /// </summary>
    IEnumerator stopMoving()
    {
        yield return new WaitForSeconds(3);
        stopedMooving = true;
    }



    #region Sound
    public void on_off_sound()
    {
        CatController.soundOff = !CatController.soundOff;
        PlayerPrefs.SetInt("sound", CatController.soundOff ? 0 : 1);
    }
    public void on_off_music()
    {
        CatController.musicOff = !CatController.musicOff;
        PlayerPrefs.SetInt("music", CatController.musicOff ? 0 : 1);
    }
    #endregion

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.P))
        {
            PlayerPrefs.DeleteAll();
        }

        scoreTxt.text = catController.score.ToString();
        wonPnlScoreTxt.text = catController.score.ToString();

        // waitTime counts down from 5 while timing is true. Example: waitTime 3.4 gives fill 0.68
        // and label "4". The skip window sets timing false to pause it, and EnableTiming resumes
        // it.
        if (waitTime > 0)
        {
            if (timing)
                waitTime -= Time.deltaTime;

            resumeProgress.fillAmount = waitTime / 5;
            coinDblProgress.fillAmount = waitTime / 5;
            if (resumeTxt1 != null) resumeTxt1.text = ((int)waitTime + 1).ToString();

            videoHided = false;
        } else
        {
            {
                // After the countdown ends, the offers are hidden again every frame.
                foreach (var item in resumeObj)
                {
                    item.SetActive(false);
                }

                if(videoHided)
                {
                    foreach (GameObject gameObject in resumeObj)
                    {
                        gameObject.SetActive(false);
                    }

                    videoHided = true;
                }
            }
        }

        if (gamePlayed)
        {
            //custopmize ui in
            if (!stopedMooving)
            {
                // Each target is 25 units past the current position. Vector3.Lerp clamps t to 1,
                // so a widget moves at most 25 units a frame. Example: speed 75 at 0.016 s per
                // frame gives t 1.2, so the full 25 units each frame.
                customizeUI.localPosition = Vector3.Lerp(customizeUI.localPosition, customizeUI.localPosition + Vector3.left * 25, Time.deltaTime * UI_Move_Speed);
                coinsUI.localPosition = Vector3.Lerp(coinsUI.localPosition, coinsUI.localPosition + Vector3.left * 25, Time.deltaTime * UI_Move_Speed);
                skinVideoUI.localPosition = Vector3.Lerp(skinVideoUI.localPosition, skinVideoUI.localPosition + Vector3.left * 25, Time.deltaTime * UI_Move_Speed);
                starsUI.localPosition = Vector3.Lerp(starsUI.localPosition, starsUI.localPosition + Vector3.up * 25, Time.deltaTime * UI_Move_Speed);
                levelUI.localPosition = Vector3.Lerp(levelUI.localPosition, levelUI.localPosition + Vector3.right * 25, Time.deltaTime * UI_Move_Speed);
                tutorialUI.localPosition = Vector3.Lerp(tutorialUI.localPosition, tutorialUI.localPosition + Vector3.right * 25, Time.deltaTime * UI_Move_Speed);
                removeAddsUI.localPosition = Vector3.Lerp(removeAddsUI.localPosition, removeAddsUI.localPosition + Vector3.right * 25, Time.deltaTime * UI_Move_Speed);

                menuUI.localPosition = Vector3.Lerp(menuUI.localPosition, menuUI.localPosition + Vector3.up * 25, Time.deltaTime * UI_Move_Speed);
            }

           //custopmize ui out
            if (moveBack)
            {
                // Only coins, stars, level and menu widgets return; the others stay off screen.
                coinsUI.localPosition = Vector3.Lerp(coinsUI.localPosition, coinsUIStartPos, Time.deltaTime * UI_Move_Speed);
                starsUI.localPosition = Vector3.Lerp(starsUI.localPosition, starsUIStartPos, Time.deltaTime * UI_Move_Speed);
                levelUI.localPosition = Vector3.Lerp(levelUI.localPosition, levelUIStartPos, Time.deltaTime * UI_Move_Speed);
                menuUI.localPosition = Vector3.Lerp(menuUI.localPosition, menuUIStartPos, Time.deltaTime * UI_Move_Speed);
            }

            // The winPanel check makes this block run once per win, since the panel stays active
            // afterwards.
            if (!winPanel.activeSelf && catController.Win && catController.isCatAlive)
            {
                waitTime = 5;
                // One star per remaining kitty, one to three. Any other count leaves the stars as
                // they were.
                switch (catController.Kitties.Count)
                {
                    case 1:
                        star1.SetActive(true);
                        star1Particle.SetActive(true);
                        star2.SetActive(false);
                        star2Particle.SetActive(false);
                        star3.SetActive(false);
                        star3Particle.SetActive(false);
                        break;
                    case 2:
                        star1.SetActive(true);
                        star1Particle.SetActive(true);
                        star2.SetActive(true);
                        star2Particle.SetActive(true);
                        star3.SetActive(false);
                        star3Particle.SetActive(false);
                        break;
                    case 3:
                        star1.SetActive(true);
                        star1Particle.SetActive(true);
                        star2.SetActive(true);
                        star2Particle.SetActive(true);
                        star3.SetActive(true);
                        star3Particle.SetActive(true);
                        break;
                }
                // The unlocked level rises only when playing the furthest level, at least one
                // kitty survived, and a later level exists in the level list.
                if (SavingGame._savingGame.levels.currentLvl == SavingGame._savingGame.levels.maxLvl)
                {
                    if (SavingGame._savingGame.levels.maxLvl < catController._levels.levels.Length - 1)
                    {
                        if (catController.Kitties.Count > 0)
                        {
                            SavingGame._savingGame.levels.maxLvl++;
                            if (LevelDesigner.isBosLvl)
                                CatController.isLoadBonus = true;
                        }
                    }

                }
                winPanel.SetActive(true);
                // The double-coin offer appears only if coins were collected on a non-boss level.
                if (catController.coints > 0 && (SavingGame._savingGame.levels.currentLvl + 1) % 10 != 0)
                {
                    foreach (var item in resumeObj)
                    {
                        item.SetActive(true);
                    }
                }
                scoreTxt.gameObject.SetActive(false);
                ScoreYozuvi.SetActive(false);
                moveBack = true;

                playBtn.interactable = true;
                lousePnlCointTxt.text = "+" + catController.coints.ToString();

                // Level items are refreshed now and again after two seconds.
                StartCoroutine(doItInTime(2, () =>
                {
                    UpdateLevelItems();
                }));

                UpdateLevelItems();

                if ((SavingGame._savingGame.levels.currentLvl + 1) % 10 == 0)
                {
                    foreach (var item in DisableOnBossLevelLose)
                    {
                        item.SetActive(false);
                    }
                }
            }

            // As with the win, losePanel being active stops this running more than once per loss.
            if (!losePanel.activeSelf && !catController.isCatAlive)
            {
                winPanel.SetActive(false);
                losePanel.SetActive(true);
                
                LoseRestarter.SetActive(false);

                // Losses are counted per level. Moving to another level restarts the count at 1.
                if (PlayerPrefs.GetInt("PlayingLevel", 0) == SavingGame._savingGame.levels.currentLvl)
                {
                    PlayerPrefs.SetInt("PlayingLevelLosetime", PlayerPrefs.GetInt("PlayingLevelLosetime") + 1);
                    // When the count reaches skipLevelInEvery it drops by two and the skip window
                    // opens. Example: with 3, losses one to three open it at the third, leaving
                    // the count at 1, so it reopens every second loss after that.
                    if (PlayerPrefs.GetInt("PlayingLevelLosetime") == settings.skipLevelInEvery)
                    {
                        PlayerPrefs.SetInt("PlayingLevelLosetime", PlayerPrefs.GetInt("PlayingLevelLosetime") - 2);
                        SkipLevelWindow.SetActive(true);
                        timing = false;
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("PlayingLevel", SavingGame._savingGame.levels.currentLvl);
                    PlayerPrefs.SetInt("PlayingLevelLosetime", 1);
                }

                foreach (var item in resumeObj)
                {
                    item.SetActive(false);
                }

                // On normal levels the revive offer appears and the restart button follows three
                // seconds later. Boss levels show the restart button at once.
                if ((SavingGame._savingGame.levels.currentLvl + 1) % 10 != 0)
                {
                    StartCoroutine(doItInTime(3, () =>
                    {
                        LoseRestarter.SetActive(true);
                    }));

                    foreach (var item in resumeObj)
                    {
                        item.SetActive(true);
                    }
                } else
                {
                    LoseRestarter.SetActive(true);
                }

                // With no kitties left and the cat grounded, no revive is offered.
                if (catController.Kitties.Count == 0 && catController.isGround)
                {
                    foreach (var item in resumeObj)
                    {
                        item.SetActive(false);
                    }
                    LoseRestarter.SetActive(true);
                }

                waitTime = 5;

                UpdateLevelItems();

                if (catController.notKitties)
                {
                    loseKittinTxt.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            // While not playing, the sound and music button sprites follow the flags every frame.
            soundImg.sprite = CatController.soundOff ? soundOffNrmSprt : soundOnNrmSprt;
            musicImg.sprite = CatController.musicOff ? musicOffNrmSprt : musicOnNrmSprt;

            state1.pressedSprite = CatController.soundOff ? soundOffPrsdSprt : soundOnPrsdSprt;
            state1.highlightedSprite = CatController.soundOff ? soundOffNrmSprt : soundOnNrmSprt;
            soundBtn.spriteState = state1;

            state2.pressedSprite = CatController.musicOff ? musicOffPrsdSprt : musicOnPrsdSprt;
            state2.highlightedSprite = CatController.musicOff ? musicOffNrmSprt : musicOnNrmSprt;
            musicBtn.spriteState = state2;
        }

        cointText.text = coin.Coin.ToString();
        starText.text = SavingGame._savingGame.levels.maxStars.ToString();
    }

    /// <summary>
    /// With isNext the level advances, stopping at the last index. A random fully saturated
    /// background hue is stored in PlayerPrefs for the next scene. Progress is saved before any
    /// scene loads.
    /// </summary>
    public void restart_nextGame(bool isNext)
    {
        if (isNext) abADManager.c.ShowInterstitialAd();

        if (isNext)
        {
            Color backColor = Color.HSVToRGB(Random.Range(0f, 360f) / 360f, 1, 1);
            PlayerPrefs.SetFloat("backColor.r", backColor.r);
            PlayerPrefs.SetFloat("backColor.g", backColor.g);
            PlayerPrefs.SetFloat("backColor.b", backColor.b);
        }

        if (isNext && SavingGame._savingGame.levels.currentLvl < catController._levels.levels.Length - 1)
        {
            SavingGame._savingGame.levels.currentLvl++;
        }

        SavingGame._savingGame.saveGame();

        if (PlayerPrefs.GetInt("MaxLevelEver", 0) < SavingGame._savingGame.levels.currentLvl)
        {
            PlayerPrefs.SetInt("MaxLevelEver", SavingGame._savingGame.levels.currentLvl);
        }

        // A zero-based level that is a multiple of ten after advancing opens the Bonus scene, once
        // per level thanks to its PlayedBonusLevels key. Example: finishing index 9 moves to 10
        // and loads Bonus.
        if (isNext)
            if (SavingGame._savingGame.levels.currentLvl % 10 == 0)
                if (PlayerPrefs.GetInt("PlayedBonusLevels" + SavingGame._savingGame.levels.currentLvl, 0) == 0)
                {
                    PlayerPrefs.SetInt("PlayedBonusLevels" + SavingGame._savingGame.levels.currentLvl, 1);
                    SceneManager.LoadScene("Bonus");
                    return;
                }    

        SceneManager.LoadScene("GamePanel");
    }

    /// <summary>
    /// On reward the level counts as passed: at least one star is set and maxStars is recomputed
    /// from Coints.stars. The level's coins are banked, the score is stored, and the level advances
    /// like restart_nextGame, without the interstitial or colour change.
    /// </summary>
    public void SkipThisLevel()
    {
        if (abADManager.c.isRewardReady)
        {
            SkipLevelWindow.SetActive(false);
        }
        abADManager.c.ShowRewardedVidoe(() =>
        {
            if (SavingGame._savingGame.levels._levels[SavingGame._savingGame.levels.currentLvl].stars < 1)
            {
                 SavingGame._savingGame.levels.maxStars = Coints.stars - SavingGame._savingGame.levels._levels[SavingGame._savingGame.levels.currentLvl].stars + 1;
                 SavingGame._savingGame.levels._levels[SavingGame._savingGame.levels.currentLvl].stars = 1;
            }

            coin.Coin += CatController.c.coints;

            SavingGame._savingGame.levels._levels[CatController.c.currentLvl].coins = SavingGame._savingGame.levels._levels[CatController.c.currentLvl].coins + CatController.c.coints;

            SavingGame._savingGame.levels.score = CatController.c.score;

            if (SavingGame._savingGame.levels.currentLvl < catController._levels.levels.Length - 1)
            {
                SavingGame._savingGame.levels.currentLvl++;
            }

            SavingGame._savingGame.saveGame();

            if (PlayerPrefs.GetInt("MaxLevelEver", 0) < SavingGame._savingGame.levels.currentLvl)
            {
                PlayerPrefs.SetInt("MaxLevelEver", SavingGame._savingGame.levels.currentLvl);
            }

            if (SavingGame._savingGame.levels.currentLvl % 10 == 0)
                if (PlayerPrefs.GetInt("PlayedBonusLevels" + SavingGame._savingGame.levels.currentLvl, 0) == 0)
                {
                    PlayerPrefs.SetInt("PlayedBonusLevels" + SavingGame._savingGame.levels.currentLvl, 1);
                    SceneManager.LoadScene("Bonus");
                    return;
                }
            SceneManager.LoadScene("GamePanel");
        }, null);
    }

    public void EnableTiming()
    {
        timing = true;
    }

    public void Rate()
    {
    }

    public void Share()
    {
        StartCoroutine(TakeSSAndShare());
    }

    IEnumerator TakeSSAndShare()
    {
        yield return new WaitForEndOfFrame();

        new NativeShare()
        .SetSubject("Save all kittens!")
        .SetText("https://play.google.com/store/apps/details?id=com.torbeto.supercat2")
        .Share();
    }

    public void hideAllPanles()
    {
        if (customizePanel.activeSelf)
            FindObjectOfType<CustomizeController>().show_hideCustomizePanel();
        menuPanel.SetActive(false);
        winPanel.SetActive(false);
        losePanel.SetActive(false);
    }

    /// <summary>
    /// The cat is reattached under the controller two units below it and marked alive. Each call
    /// uses up one of resumeCounter's revives.
    /// </summary>
    public void resume()
    {
        if (resumeCounter > 0)
        {
            catController.Cat.transform.parent = catController.transform;
            catController.Cat.transform.localPosition = Vector3.down * 2;
            losePanel.SetActive(false);
            resumeCounter--;
            resumeCounterTxt.text = resumeCounter.ToString();
            catController.isCatAlive = true;
        }
    }

    public void showPanel(GameObject gameObject)
    {
        gameObject.SetActive(!gameObject.activeSelf);
    }

    public void WatchRewardedVideo()
    {
        // The second callback passed to ShowRewardedVidoe only hides the offers.
        abADManager.c.ShowRewardedVidoe(() =>
        {
            CatController.c.safeMode = true;
            resume();
        },
            () =>
            {
                foreach (var item in resumeObj)
                {
                    item.SetActive(false);
                }
            }
            );
    }

    public void WatchRewardedVideoFor2XCoint()
    {
        abADManager.c.ShowRewardedVidoe(() =>
        {
            foreach (var item in resumeObj)
            {
                item.SetActive(false);
            }
            foreach (var item in UI_Controller.c.resumeObj)
            {
                item.SetActive(false);
            }

            CatController.c.doubleCoint();
            AudioManager.c.RewardForCoins();
        },
            () =>
            {
                foreach (var item in resumeObj)
                {
                    item.SetActive(false);
                }
            }
            );
    }

    public void WachVideoForSkin()
    {
        abADManager.c.ShowRewardedVidoe(() =>
       {
           SkinVideo.c.getSkin();
           AudioManager.c.PlayRewardSound();
       }, null
            );
    }

    public void nextLvlInLouse()
    {
        abADManager.c.ShowInterstitialAd();
        SceneManager.LoadScene("GamePanel");
    }

    /// <summary>
    /// Runs act after zTime seconds. The coroutine belongs to this object, so it ends if the object
    /// is disabled or destroyed first.
    /// </summary>
    IEnumerator doItInTime(float zTime, System.Action act)
    {
        yield return new WaitForSeconds(zTime);
        act();
    }


    public void goTutorial()
    {
        SceneManager.LoadScene("Tutorial");
    }

    /// <summary>
    /// The reward grows by 5 every ten levels, capped at 50. Example: currentLvl 37 gives 5 + 3*5 =
    /// 20; currentLvl 100 gives 55, capped to 50. The stored Time.time is what Awake later
    /// compares.
    /// </summary>
    public void GetFreeCoins()
    {
        abADManager.c.ShowRewardedVidoe(() =>
        {
            PlayerPrefs.SetFloat("FreeCoinTiming", Time.time);
            int reward = 5 + (SavingGame._savingGame.levels.currentLvl / 10) * 5;
            if (reward > 50)
            {
                reward = 50;
            }
            coin.Coin += reward;
            UpdateCoinCount();
            // The first child of FreeCoins shows the amount; the popup appears one second later.
            FreeCoins.transform.GetChild(0).gameObject.GetComponent<Text>().text = "+" + reward;
            FreeCoinButton.SetActive(false);
            StartCoroutine(doItInTime(1f, () =>
            {
                FreeCoins.SetActive(true);
                FreeCoinEffect.SetActive(true);
            }));
        }, null);

    }
}
