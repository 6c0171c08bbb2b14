/*
 * Drives the game scene through losses, wins and reward prompts, then checks the panels shown, the
 * saved level data, the coin count and stored preferences. Each test starts from Level, which
 * stores the wanted level index, saves, swaps that level's data for one with no enemies and no
 * kittens, reloads the scene and clicks Play. Put spawns a prefab on the cat and waits a frame, so
 * Win and Lose can stage an outcome by dropping a kitten or a hazard right onto it. State carries
 * between calls through SavingGame._savingGame, PlayerPrefs and the CatController.c static, so a
 * repeat call with setup false builds on the earlier losses, coins and flags.
 */
using System;
using System.IO;
using Example;
using Polymer;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LossAndAdsTests
    {
        /// <summary>
        /// Reads the live saved progress on every use, so it follows whatever
        /// SavingGame._savingGame holds after each reload.
        /// </summary>
        static LevelsForSave Save => SavingGame._savingGame.levels;

        /// <summary>
        /// Returns CatController.c one frame after the Play click, so the controller belongs to the
        /// freshly loaded scene. With setup false the Play.Load step is skipped, which the
        /// repeat-loss tests use to keep their counters between attempts.
        /// </summary>
        static CatController Level(int n, bool setup = true)
        {
            if (setup)
                Play.Load("GamePanel");
            // The level index is saved before the scene loads, and the data swap below leaves that
            // level empty, so only objects a test puts down can end it.
            Save.currentLvl = n;
            SavingGame._savingGame.saveGame();
            Assets.levels.levels[n] = new Level { enemies = new EnemyType[0], kittens = new KittenType[0] };
            Host.LoadScene("GamePanel");
            Game.Frames(1);
            Game.Click("Play");
            Game.Frames(1);
            return CatController.c;
        }

        static GameObject Put(GameObject prefab)
        {
            // Spawning at the cat's world position makes the prefab overlap it at once, and the
            // frame that follows lets that contact be handled before the caller asserts.
            GameObject put = UnityEngine.Object.Instantiate(prefab, CatController.c.Cat.transform.position, Quaternion.identity);
            Game.Frames(1);
            return put;
        }

        static void Win(bool withCoin = false)
        {
            // With withCoin, the first child of the second pin prefab is dropped on the cat first,
            // giving one coin to collect before the win.
            if (withCoin)
                Put(Assets.pins[1].transform.GetChild(0).gameObject);
            // A kitten on the cat followed by a three-second hold is how these tests finish a
            // level; the method asserts CatController.c.Win rather than returning it.
            Put(Assets.kitten);
            Host.Finger(true);
            Play.Seconds(3);
            Host.Finger(false);
            Game.Frames(1);
            Assert.True(CatController.c.Win);
        }

        static GameObject Lose()
        {
            // The first prop must kill the cat within the frame Put waits; the saw is returned so
            // a caller can remove it before playing on.
            GameObject saw = Put(Assets.props[0]);
            Assert.False(CatController.c.isCatAlive);
            return saw;
        }

        [Fact]
        public void LossOffersResumeThenRestart()
        {
            // After a first ordinary loss only Resume is offered and the stored loss count reads
            // 1. Restart appears after three seconds and Resume is gone about two seconds later,
            // so the resume offer lasts roughly five seconds.
            Level(0);
            Lose();
            Assert.True(Play.Shown("Resume"));
            Assert.False(Play.Shown("Restart"));
            Assert.Equal(1, PlayerPrefs.GetInt("PlayingLevelLosetime"));
            Play.Seconds(3);
            Assert.True(Play.Shown("Restart"));
            Play.Seconds(2.1f);
            Assert.False(Play.Shown("Resume"));
            Assert.True(Game.Click("Restart"));
            Game.Frames(2);
            Assert.True(Play.Shown("Play"));
            // The level label shows the index plus one, so level 0 reads "1" after the restart.
            Assert.Equal("1", Play.Find<UI_Controller>().currentLvl.text);
        }

        [Fact]
        public void BossOrGroundLossRestartsAtOnce()
        {
            // Losing on level 9 goes straight to Restart with no Resume. Level 0 has no kittens,
            // so a three-second hold ends in the NoKittens loss, which also offers only Restart.
            Level(9);
            Lose();
            Assert.True(Play.Shown("Restart"));
            Assert.False(Play.Shown("Resume"));
            Level(0);
            Host.Finger(true);
            Play.Seconds(3);
            Assert.True(Play.Shown("Restart"));
            Assert.True(Play.Shown("NoKittens"));
            Assert.False(Play.Shown("Resume"));
        }

        [Fact]
        public void ThirdLossOffersSkipThatGivesStarAndCoins()
        {
            // Three losses on level 2 without running setup again. ShieldNo can only be clicked on
            // the third try, after two losses, which matches the two-loss shield offer in
            // ShieldOfferedAfterLosses.
            Level(2);
            for (int i = 0; i < 3; i++)
            {
                Assert.False(Play.Shown("SkipLevelWindow"));
                if (i > 0)
                    Level(2, false);
                Assert.Equal(i == 2, Game.Click("ShieldNo"));
                Put(Assets.pins[1]);
                Lose();
            }
            // The skip window appears only after the third loss, and its progress fill reaches 1
            // within two seconds. Skipping moves to level 3, gives level 2 one star, and sets the
            // star total, coins and score to the values checked.
            Assert.True(Play.Shown("SkipLevelWindow"));
            Play.Seconds(2);
            Assert.Equal(1f, Play.Find<UI_Controller>().resumeProgress.fillAmount);
            Assert.True(Game.Click("SkipLevel"));
            Game.Frames(1);
            Assert.Equal(3, Save.currentLvl);
            Assert.Equal(1, Save._levels[2].stars);
            Assert.Equal(1, Save.maxStars);
            Assert.Equal(1, coin.Coin);
            Assert.Equal(3, Save.score);
        }

        [Fact]
        public void NextAndReplay()
        {
            // Replay leaves the current level at 0, while Next moves to 1 and records 1 as the
            // highest level ever reached.
            Level(0);
            Win();
            Assert.True(Game.Click("Replay"));
            Game.Frames(1);
            Assert.Equal(0, Save.currentLvl);
            Level(0, false);
            Win();
            Assert.True(Game.Click("Next"));
            Game.Frames(1);
            Assert.Equal(1, Save.currentLvl);
            Assert.Equal(1, PlayerPrefs.GetInt("MaxLevelEver"));
            // The stored background colour must have its largest channel at 1 and its smallest at
            // 0, to three decimals; the middle channel is not checked.
            float[] rgb = { PlayerPrefs.GetFloat("backColor.r"), PlayerPrefs.GetFloat("backColor.g"), PlayerPrefs.GetFloat("backColor.b") };
            Assert.Equal(1f, Math.Max(rgb[0], Math.Max(rgb[1], rgb[2])), 3);
            Assert.Equal(0f, Math.Min(rgb[0], Math.Min(rgb[1], rgb[2])), 3);
        }

        [Fact]
        public void NextStopsAtLastAndBonusPlaysOnce()
        {
            // Winning the level at index 149 and pressing Next leaves the current level at 149, so
            // Next does not advance past it.
            Level(149);
            Win();
            Game.Click("Next");
            Game.Frames(1);
            Assert.Equal(149, Save.currentLvl);
            // Level 9 is won twice, and both times Next sets the current level to 10. Only the
            // first pass goes to the Bonus scene; the second keeps setup off so the earlier visit
            // is remembered and the game stays in GamePanel.
            for (int i = 0; i < 2; i++)
            {
                Level(9, i == 0);
                Win();
                Game.Click("Next");
                Game.Frames(1);
                Assert.Equal(10, Save.currentLvl);
                Assert.Equal(i == 0 ? "Bonus" : "GamePanel", Host.scene);
            }
        }

        [Fact]
        public void ResumeThreeTimesInSafeMode()
        {
            // Four losses, each answered with Resume. The first three revive the cat, hang it two
            // units below the controller's transform in safe mode, and count the resume text down
            // 2, 1, 0. The fourth Resume does not revive it.
            CatController cat = Level(0);
            for (int i = 0; i < 4; i++)
            {
                GameObject saw = Lose();
                Game.Click("Resume");
                Game.Frames(1);
                Assert.Equal(i < 3, cat.isCatAlive);
                if (i == 3)
                    break;
                Assert.Same(cat.transform, cat.Cat.transform.parent);
                Assert.Equal(Vector3.down * 2, cat.Cat.transform.localPosition);
                Assert.Equal((2 - i).ToString(), Play.Find<UI_Controller>().resumeCounterTxt.text);
                Assert.True(cat.safeMode);
                // The saw is removed, and a press plus 3.1 seconds lets the three-second safe-mode
                // time from PlayTests run out before the next loss.
                UnityEngine.Object.Destroy(saw);
                Host.Finger(true);
                Game.Frames(1);
                Host.Finger(false);
                Play.Seconds(3.1f);
            }
        }

        [Fact]
        public void DoubleCoinsOnceAndOnlyWithVideo()
        {
            // One coin is won first. With PolyBaseApi.rewardReady false the DoubleCoins click
            // plays AdNotReady and the coins stay at 1. With it true the same button doubles them
            // to 2, shows "+2", and then cannot be clicked again.
            Level(0);
            Win(true);
            Assert.Equal(1, coin.Coin);
            PolyBaseApi.rewardReady = false;
            Assert.True(Game.Click("DoubleCoins"));
            Assert.True(Play.Find<UI_Controller>().AdNotReady.isPlaying);
            Assert.Equal(1, coin.Coin);
            PolyBaseApi.rewardReady = true;
            Assert.True(Game.Click("DoubleCoins"));
            Assert.Equal(2, coin.Coin);
            Assert.Equal("+2", Play.Find<UI_Controller>().lousePnlCointTxt.text);
            Assert.False(Game.Click("DoubleCoins"));
        }

        [Fact]
        public void FreeCoinsByLevelThenWait()
        {
            // The free-coin reward depends on the level index: 5 at level 0, 15 at 25 and 50 at
            // 100. The coin total equals that reward alone each time, and each claim hides the
            // button.
            int[] levels = { 0, 25, 100 }, rewards = { 5, 15, 50 };
            for (int i = 0; i < 3; i++)
            {
                Level(levels[i]);
                Assert.True(Game.Click("FreeCoins"));
                Assert.Equal(rewards[i], coin.Coin);
                Assert.False(Play.Shown("FreeCoins"));
            }
            Play.Seconds(1);
            // One second after the last claim, the label under FreeCoins still shows that reward.
            Assert.Equal("+50", Play.Find<UI_Controller>().FreeCoins.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text);
            // Reloading without setup keeps the claim time, so the button stays hidden. Backdating
            // FreeCoinTiming by 601 seconds makes it show again.
            Level(0, false);
            Assert.False(Play.Shown("FreeCoins"));
            PlayerPrefs.SetFloat("FreeCoinTiming", Time.time - 601);
            Level(0, false);
            Assert.True(Play.Shown("FreeCoins"));
        }

        [Fact]
        public void SkinVideoGivesCoinSkinsInTurn()
        {
            Level(0);
            // An abandoned video leaves audio unpaused and unlocks nothing. Each completed video
            // then unlocks the next coin skin: the selection goes 1, 2, 2 and the sold flags fill
            // skins 1 and 2, so the third video adds nothing.
            PolyBaseApi.abandonReward = true;
            Assert.True(Game.Click("SkinVideo"));
            Assert.False(AudioListener.pause);
            PolyBaseApi.abandonReward = false;
            for (int i = 1; i < 4; i++)
            {
                Assert.True(Game.Click("SkinVideo"));
                CustumizeForSave skins = JsonUtility.FromJson<CustumizeForSave>(PlayerPrefs.GetString("customize"));
                Assert.Equal(Math.Min(i, 2), skins.SelectedItem);
                Assert.Equal(new[] { true, true, i > 1, false, false }, skins.isSold);
            }
        }

        [Fact]
        public void ShieldOfferedAfterLosses()
        {
            // The stored loss count is set to 2 after Play.Load, and Level then loads without
            // another setup. ShieldWindow shows before play starts. ShieldYes starts play with a
            // visible shield, while ShieldNo on the next load starts play without one.
            Play.Load("GamePanel");
            PlayerPrefs.SetInt("PlayingLevelLosetime", 2);
            CatController cat = Level(0, false);
            Assert.True(Play.Shown("ShieldWindow"));
            Assert.False(UI_Controller.gamePlayed);
            Assert.True(Game.Click("ShieldYes"));
            Assert.True(UI_Controller.gamePlayed && cat.wasShield && Play.Shown("Shield"));
            Assert.False(Play.Shown("ShieldWindow"));
            cat = Level(0, false);
            Assert.True(Game.Click("ShieldNo"));
            Assert.True(UI_Controller.gamePlayed);
            Assert.False(cat.wasShield);
        }

        [Fact]
        public void EveryThirdInterstitialPausesAudio()
        {
            // Runs once with the Ads pref at 0 and once at 1. Three lose-and-next calls must show
            // one audio-pausing interstitial when Ads is 0 and none when it is 1, and audio must
            // be unpaused again afterwards.
            foreach (int ads in new[] { 0, 1 })
            {
                Game.Setup();
                PlayerPrefs.SetInt("Ads", ads);
                Host.LoadScene("GamePanel");
                Game.Frames(1);
                int shown = 0;
                // A show is counted only if audio is paused at that moment, so an interstitial
                // that leaves audio playing adds nothing.
                UPSDK.UPInterstitialDidShowCallback += (id, message) => shown += AudioListener.pause ? 1 : 0;
                for (int i = 0; i < 3; i++)
                {
                    Assert.Equal(0, shown);
                    UI_Controller.c.nextLvlInLouse();
                    Game.Frames(1);
                }
                Assert.Equal(1 - ads, shown);
                Assert.False(AudioListener.pause);
            }
        }

        [Fact]
        public void ShareSendsStoreLink()
        {
            // Console output is captured around the Share click and restored before asserting, and
            // the captured text must hold the store details address with an id parameter.
            Level(0);
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            Game.Click("Share");
            Game.Frames(1);
            Console.SetOut(console);
            Assert.Contains("https://play.google.com/store/apps/details?id=", output.ToString());
        }
    }
}
