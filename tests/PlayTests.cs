/*
 * Plays single levels of the game scene and checks movement, rope pins, coin pickup, hazards,
 * pickups and win results. Level resets the game, empties the chosen level, loads the scene, sets
 * the current and max level to its index, and optionally clicks Play. Put clones an object at the
 * cat plus an offset, Touch moves an object away and back so its contact registers anew, Hold
 * presses for a time and releases, and Land attaches kittens one by one before a two-second hold
 * that ends the level. Prefab picks the first Coin from the bonus coins or from the second pin
 * prefab.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PlayTests
    {
        /// <summary>
        /// Unlike the loss suite's helper, this one runs Game.Setup every time and writes both
        /// currentLvl and maxLvl.
        /// </summary>
        static CatController Level(int lvl, bool play = true)
        {
            Game.Setup();
            Assets.levels.levels[lvl] = new Level { enemies = new EnemyType[0], kittens = new KittenType[0] };
            Host.LoadScene("GamePanel");
            SavingGame._savingGame.levels.currentLvl = SavingGame._savingGame.levels.maxLvl = lvl;
            Game.Frames(1);
            if (play)
                Assert.True(Game.Click("Play"));
            return CatController.c;
        }

        static T Put<T>(T thing, Vector3 offset = default) where T : Object
        {
            return Object.Instantiate(thing, CatController.c.Cat.transform.position + offset, Quaternion.identity);
        }

        /// <summary>
        /// Moving the object 50 units up for a frame and then back onto the cat gives a fresh
        /// contact, which an object already overlapping the cat would not get.
        /// </summary>
        static void Touch(GameObject thing)
        {
            thing.transform.position = Vector3.up * 50;
            Game.Frames(1);
            thing.transform.position = CatController.c.Cat.transform.position;
            Game.Frames(1);
        }

        static void Hold(float seconds)
        {
            Host.Finger(true);
            Play.Seconds(seconds);
            Host.Finger(false);
            Game.Frames(1);
        }

        /// <summary>
        /// Kitten i must attach to kittiesAttachPoints[i], so slots fill in order 0, 1, and so on;
        /// the final two-second hold finishes the level with them.
        /// </summary>
        static void Land(int kittens)
        {
            for (int i = 0; i < kittens; i++)
            {
                GameObject kitten = Put(Assets.kitten);
                Game.Frames(1);
                Assert.Same(CatController.c.kittiesAttachPoints[i].transform, kitten.transform.parent);
            }
            Hold(2);
        }

        static Coin Prefab(bool bonus = false)
        {
            return (bonus ? Assets.bonusCoins : Assets.pins[1]).GetComponentsInChildren<Coin>()[0];
        }

        [Fact]
        public void TapStartsAndHoldDrops()
        {
            // Before Play, a half-second hold leaves the cat at (0, 10.5, 0). After Play it swings
            // off x 0 at local y -2, one second of holding lowers it to -7, and it stays there
            // after release.
            CatController c = Level(0, false);
            Transform cat = c.Cat.transform;
            Hold(0.5f);
            Assert.Equal(new Vector3(0, 10.5f, 0), cat.position);
            Assert.True(Game.Click("Play"));
            Game.Frames(5);
            Assert.True(Play.Shown("LevelPanel"));
            Assert.False(Play.Shown("TapPanel"));
            Assert.NotEqual(0f, cat.position.x);
            Assert.Equal(-2f, cat.localPosition.y, 3);
            Hold(1);
            Assert.Equal(-7f, cat.localPosition.y, 3);
            Game.Frames(10);
            Assert.Equal(-7f, cat.localPosition.y, 3);
        }

        [Fact]
        public void PinsAddRopeAndScoreAndFever()
        {
            // Each of five pins re-parents the controller to that pin, brings the rope to i+1
            // Arqon segments and adds 3 points. After five pins the score is 15 and Fever shows;
            // four seconds later it is gone.
            CatController c = Level(2);
            Play.Seconds(2.5f);
            for (int i = 1; i <= 5; i++)
            {
                Assert.False(Play.Shown("Fever"));
                GameObject pin = Put(Assets.pins[0]);
                Game.Frames(2);
                Assert.Same(pin.transform, c.transform.parent);
                Assert.Equal(i + 1, c.line.GetComponentsInChildren<Arqon>().Length);
                Assert.Equal(3 * i, c.score);
            }
            Assert.True(Play.Shown("Fever"));
            Play.Seconds(4);
            Assert.False(Play.Shown("Fever"));
        }

        [Fact]
        public void SafeModeRunsThreeSecondsFromFirstPress()
        {
            CatController c = Level(0);
            // A level starts without safe mode; a resume gives it, and its countdown waits for the first press.
            GameObject saw = Put(Assets.props[0]);
            Game.Frames(1);
            Assert.False(c.isCatAlive);
            Assert.True(Game.Click("Resume"));
            // Four seconds without a press and the saw still does no harm, so the countdown has
            // not started. After a 0.1 s press it still protects 2.5 s later, but not after 0.5 s
            // more, about three seconds from the press.
            Play.Seconds(4);
            Touch(saw);
            Assert.True(c.isCatAlive);
            Hold(0.1f);
            Play.Seconds(2.5f);
            Touch(saw);
            Assert.True(c.isCatAlive);
            Play.Seconds(0.5f);
            Touch(saw);
            Assert.False(c.isCatAlive);
        }

        [Fact]
        public void CoinsTakenWithinThreeUnits()
        {
            CatController c = Level(0);
            // Coins within three units are taken on placement: the one at 2.7 goes and the one at
            // 3.3 stays, and both bonus coins, at 1 and 2.3 units, go. Three objects vanish, yet
            // both counters read 2.
            Coin near = Put(Prefab(), Vector3.right * 2.7f), far = Put(Prefab(), Vector3.left * 3.3f);
            Coin touched = Put(Prefab(true), Vector3.up), bonusNear = Put(Prefab(true), Vector3.down * 2.3f);
            Game.Frames(2);
            Assert.False(near);
            Assert.True(far);
            Assert.False(touched);
            Assert.True(bonusNear);
            Assert.Equal(2, c.coints);
            Assert.Equal(2, Coints.coint);
        }

        [Fact]
        public void WinSavesStarsAndCoinsOnce()
        {
            // Level 0 starts with one saved star and 5 total. A pin, a coin and two kittens give a
            // two-star win: the level's stars become 2, the total becomes 6 by adding only the
            // gained star, the score, level coins and coin total each read 1, and maxLvl moves to
            // 1.
            CatController c = Level(0);
            LevelsForSave save = SavingGame._savingGame.levels;
            save._levels[0].stars = 1;
            save.maxStars = Coints.stars = 5;
            Put(Assets.pins[0]);
            Put(Prefab());
            Land(2);
            Assert.True(c.Win);
            Assert.True(Play.Shown("Star2"));
            Assert.False(Play.Shown("Star3"));
            Assert.Equal("+1", Host.Live<UnityEngine.UI.Text>().First(t => t.name == "WinCoins").text);
            save = JsonUtility.FromJson<LevelsForSave>(PlayerPrefs.GetString("levels"));
            Assert.Equal(new[] { 2, 6, 1, 1, 1 }, new[] { save._levels[0].stars, save.maxStars, save.score, save._levels[0].coins, coin.Coin });
            Assert.Equal(1, SavingGame._savingGame.levels.maxLvl);

            // The replay wins with one coin and one kitten but without Star2. The saved stars stay
            // 2 and the total stays 6, while the level's coins and the coin total become 2 and
            // maxLvl stays 1.
            Assert.True(Game.Click("Replay"));
            Game.Frames(2);
            c = CatController.c;
            Assert.True(Game.Click("Play"));
            Put(Prefab());
            Land(1);
            Assert.True(c.Win);
            Assert.False(Play.Shown("Star2"));
            save = SavingGame._savingGame.levels;
            Assert.Equal(new[] { 2, 6, 2, 2, 1 }, new[] { save._levels[0].stars, save.maxStars, save._levels[0].coins, coin.Coin, save.maxLvl });
        }

        [Fact]
        public void LandingWithoutKittensLoses()
        {
            // Landing with no kittens ends in the NoKittens loss. The collected coin is not kept,
            // and stars and max level stay 0.
            CatController c = Level(0);
            Put(Prefab());
            Land(0);
            Assert.False(c.isCatAlive);
            Assert.True(Play.Shown("LosePanel"));
            Assert.True(Play.Shown("NoKittens"));
            Assert.False(Play.Shown("WinPanel"));
            LevelsForSave save = SavingGame._savingGame.levels;
            Assert.Equal(new[] { 0, 0, 0 }, new[] { coin.Coin, save._levels[0].stars, save.maxLvl });
        }

        [Fact]
        public void SawKillsAndHoldsCat()
        {
            // After the kill, the saw is moved five units left and the cat ends up at the saw's
            // position, so it follows the saw.
            CatController c = Level(0);
            GameObject saw = Put(Assets.props[0]);
            Game.Frames(1);
            Assert.False(c.isCatAlive);
            Assert.True(Play.Shown("LosePanel"));
            saw.transform.position += Vector3.left * 5;
            Hold(0.5f);
            Assert.Equal(saw.transform.position, c.Cat.transform.position);
        }

        [Fact]
        public void ShieldBreaksOnHazard()
        {
            // Retagged as Point, the prop is absorbed once by the shield: the cat lives, the
            // shield object turns off and a particle clone appears. A second touch kills.
            CatController c = Level(0);
            c.getShield();
            GameObject point = Put(Assets.props[0]);
            point.tag = "Point";
            Game.Frames(1);
            Assert.True(c.isCatAlive);
            Assert.False(c.shieldObj.activeSelf);
            Assert.True(Play.Shown("Particle(Clone)"));
            Touch(point);
            Assert.False(c.isCatAlive);
        }

        [Fact]
        public void BoxesScoreOnceAndLetGo()
        {
            // One touch scores 3 and leaves the cat alive. Every Rigidbody under the boxes becomes
            // non-kinematic with gravity, and no errors may be logged.
            CatController c = Level(2);
            GameObject boxes = Put(Assets.props[1]);
            Game.Frames(1);
            Touch(boxes);
            Assert.Equal(3, c.score);
            Assert.True(c.isCatAlive);
            Assert.All(boxes.GetComponentsInChildren<Rigidbody>(), b => Assert.True(!b.isKinematic && b.useGravity));
            Assert.Empty(Host.errors);
        }

        [Fact]
        public void PickupsSlowTimeAndShield()
        {
            // The slow pickup is consumed at once, sets speed to 1 and shows SlowTrail. At 2.5 s
            // the timer bar reads about 0.5; at 5 s the speed is back to 3 and the trail is
            // hidden. The shield pickup is consumed the same way and turns the shield on.
            CatController c = Level(0);
            Bonuses slow = Put(Assets.pins[2].GetComponentsInChildren<Bonuses>()[0]);
            Game.Frames(1);
            Assert.False(slow);
            Assert.Equal(1f, CatController.speed);
            Assert.True(Play.Shown("SlowTrail"));
            Play.Seconds(2.5f);
            Assert.Equal(0.5f, c._timerBar.value, 1);
            Play.Seconds(2.5f);
            Assert.Equal(3f, CatController.speed);
            Assert.False(Play.Shown("SlowTrail"));
            Bonuses shield = Put(Assets.pins[3].GetComponentsInChildren<Bonuses>()[0]);
            Game.Frames(1);
            Assert.False(shield);
            Assert.True(c.shieldObj.activeSelf);
        }
    }
}
