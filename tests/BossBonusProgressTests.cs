/*
 * Runs whole scenes through the Play, Game and Host helpers and checks boss fights, the bonus
 * level and the progress bar by what they leave behind: live objects, shown panels, slider values,
 * coin totals and PlayerPrefs. Most facts build their scene with LoadLevel, often writing a
 * hand-made Level from Rows into Assets.levels.levels before any frame runs. They then press or
 * release the finger with Host.Finger, or move objects directly, to force a hit, a cut or a
 * landing. BossFight is the shared start of a level-ten boss fight, and Icons and Bar read the
 * boss health icons and named sliders. Static state such as SavingGame._savingGame, the level
 * table, PlayerPrefs and LevelDesigner.isBosLvl is written directly, so what a fact sees depends
 * on those writes.
 */
using System;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class BossBonusProgressTests
    {
        /// <summary>
        /// Loads GamePanel and only then writes the level index and, when given, the replacement
        /// level into that slot, all before the two frames run; returns the scene's BossController,
        /// which BossIsOnlyOnEveryTenthLevel expects to be null on levels without a boss.
        /// </summary>
        static BossController LoadLevel(int index, Func<Level> level = null)
        {
            Play.Load("GamePanel");
            SavingGame._savingGame.levels.currentLvl = index;
            if (level != null)
                Assets.levels.levels[index] = level();
            Game.Frames(2);
            return Play.Find<BossController>();
        }

        /// <summary>
        /// Every row holds its one actor at the centre position, spaced by its own deltaY, and the
        /// level has no kittens; Rows(false) with no tuples gives a level with no rows at all.
        /// </summary>
        static Level Rows(bool boss, params (float dy, GameObject actor)[] rows)
        {
            return new Level { isBosLvl = boss, enemies = rows.Select(r => new EnemyType { deltaY = r.dy, _insideActor = r.actor, _posType = PosType.centre }).ToArray(), kittens = new KittenType[0] };
        }

        /// <summary>
        /// Index 9 is the tenth level, set up here as a boss level with a pin row 4 down and a
        /// second one groundRow below it; the boss must stand at (-15, 0, 0) 30 frames after Play,
        /// and a 5-frame press then starts the fight, so 100 keeps the ground far off while 6
        /// brings it close enough for the boss to land.
        /// </summary>
        static BossController BossFight(float groundRow)
        {
            BossController boss = LoadLevel(9, () => Rows(true, (4, Assets.pins[0]), (groundRow, Assets.pins[0])));
            Game.Click("Play");
            Game.Frames(30);
            Assert.Equal(new Vector3(-15, 0, 0), boss.transform.position);
            Host.Finger(true);
            Game.Frames(5);
            Host.Finger(false);
            return boss;
        }

        /// <summary>
        /// Counts live images named HealthIcon, which the boss facts compare with the boss's
        /// remaining health.
        /// </summary>
        static int Icons()
        {
            return Host.Live<Image>().Count(i => i.name == "HealthIcon");
        }

        /// <summary>
        /// Reads the first live slider with that name; First throws, and so fails the test, when no
        /// such slider is live.
        /// </summary>
        static float Bar(string name)
        {
            return Host.Live<Slider>().First(s => s.name == name).value;
        }

        [Fact]
        public void BossOfLevelTenFallsToThreeHits()
        {
            // Once the fight has started, the tutorial and the boss line are both shown and three
            // icons stand for the three hits the boss can take.
            BossController boss = BossFight(100);
            CatController cat = Play.Find<CatController>();
            Assert.True(Play.Shown("BossTutorial") && Play.Shown("BossLine"));
            Assert.Equal(3, Icons());
            // The boss sinks at about the pace of the held cat (15 units in 3 s), so a chase can catch it.
            Play.Seconds(3);
            Assert.InRange(boss.transform.position.y, -30f, -5f);

            // The cat's position is read once here, so every hit in the loop happens at that same
            // point.
            Vector3 at = cat.Cat.transform.position;
            // health runs 2, 1, 0: one frame after the boss is put on the cat an icon is gone and
            // nextPoint has dropped by 15 to 20, and after 5 more seconds the count is still the
            // same.
            for (int health = 2; health >= 0; health--)
            {
                // Waypoint height before the hit, kept to measure how far the hit pushes it down.
                float y = boss.nextPoint.y;
                boss.transform.position = at;
                Game.Frames(1);
                Assert.Equal(health, Icons());
                Assert.InRange(y - boss.nextPoint.y, 15f, 20f);
                // A second touch before the boss reaches its waypoint does not count.
                Game.Frames(1);
                boss.transform.position = at;
                Play.Seconds(5);
                Assert.Equal(health, Icons());
            }
            // After the third hit the cat has won and the smoke and win panels show; 30 seconds
            // later endGame is set, the cat is still alive and BossLanded was never shown.
            Assert.True(cat.Win && Play.Shown("BossSmoke") && Play.Shown("WinPanel"));
            Play.Seconds(30);
            Assert.True(boss.endGame);
            Assert.True(cat.isCatAlive && !Play.Shown("BossLanded"));
        }

        [Fact]
        public void BossKillsOnTheRopeOrByLandingFirst()
        {
            BossController boss = BossFight(100);
            CatController cat = Play.Find<CatController>();
            // A 40-frame hold; the live pins are then sorted by height, lowest first, so pins[0]
            // and pins[1] are the two lowest.
            Host.Finger(true);
            Game.Frames(40);
            Host.Finger(false);
            Pins[] pins = Host.Live<Pins>().OrderBy(p => p.transform.position.y).ToArray();
            // The boss cuts only a segment between two pins, so the cat takes a second one.
            pins[0].transform.position = cat.Cat.transform.position;
            Game.Frames(1);
            // The midpoint of the two lowest pins lies on the rope segment between them; one frame
            // later the cat must be dead with only BossCutRope shown, not the lose text, line or
            // landing panel.
            boss.transform.position = (pins[0].transform.position + pins[1].transform.position) / 2;
            Game.Frames(1);
            Assert.False(cat.isCatAlive);
            Assert.True(Play.Shown("BossCutRope"));
            Assert.False(Play.Shown("BossLoseText") || Play.Shown("BossLine") || Play.Shown("BossLanded"));

            // A new fight with the ground only 6 below the first row: with no further press, 40
            // frames must end in death with BossLanded and Restart shown and no BossCutRope.
            BossFight(6);
            cat = Play.Find<CatController>();
            Game.Frames(40);
            Assert.False(cat.isCatAlive);
            Assert.True(Play.Shown("BossLanded") && Play.Shown("Restart"));
            Assert.False(Play.Shown("BossLoseText") || Play.Shown("BossCutRope"));
        }

        [Fact]
        public void BossIsOnlyOnEveryTenthLevel()
        {
            // Indices 0 and 10 are the first and eleventh levels of the stored table; neither may
            // give a BossController or show the boss tutorial or boss level panel.
            foreach (int index in new[] { 0, 10 })
            {
                Assert.Null(LoadLevel(index));
                Assert.False(Play.Shown("BossTutorial") || Play.Shown("BossLevel"));
            }
            // Index 59 is the sixtieth level: its boss name starts with Boss5, it has health 4
            // with four icons, and unlike the level-ten fight no tutorial is shown.
            BossController boss = LoadLevel(59);
            Assert.StartsWith("Boss5", boss.currentBoss.name);
            Assert.Equal(4, boss.currentBoss.health);
            Assert.Equal(4, Icons());
            Assert.False(Play.Shown("BossTutorial"));
        }

        [Fact]
        public void BonusLevelHasFrozenRowsWithCoinsBelowTheFirst()
        {
            Play.Load("Bonus");
            Game.Frames(1);
            BonusLevelCreator bonus = Play.Find<BonusLevelCreator>();
            // Row heights sorted from top to bottom.
            float[] rows = Host.Live<Enemy>().Select(e => e.transform.position.y).OrderDescending().ToArray();
            // Expects level + 3 rows, the first at -2.5 and each 10 lower; with level 2 that is
            // -2.5, -12.5, -22.5, -32.5 and -42.5.
            Assert.Equal(Enumerable.Range(0, bonus.level + 3).Select(i => -2.5f - 10 * i), rows);
            Assert.All(Host.Live<Enemy>(), e => Assert.Equal(MoveType.frozen, e.enemy._moveType));
            // Every row but the first has five bonus coins 5 below it, so the coin heights in
            // descending order are each row height minus 5, repeated five times.
            Assert.Equal(rows.Skip(1).SelectMany(y => Enumerable.Repeat(y - 5, 5)), Host.Live<Coin>().Where(c => c.isBonus).Select(c => c.transform.position.y).OrderDescending());
            // The ground sits 10 below the lowest row, e.g. at -52.5 when that row is at -42.5.
            Assert.Equal(rows.Last() - 10, bonus.ground.transform.position.y);
        }

        [Fact]
        public void BonusEndCreditsCoinsAndOffersToDoubleThem()
        {
            foreach (bool won in new[] { true, false })
            {
                // After a boss level the landing is a win; elsewhere a landing without kittens is a death.
                LevelDesigner.isBosLvl = won;
                Play.Load("Bonus");
                Game.Frames(1);
                CatController cat = Play.Find<CatController>();
                // A bonus coin is moved onto the cat so that at least one is collected, then the
                // finger is held for up to 1200 frames or until FinishPanel shows.
                Host.Live<Coin>().First(c => c.isBonus).transform.position = cat.Cat.transform.position;
                Host.Finger(true);
                for (int f = 0; f < 1200 && !Play.Shown("FinishPanel"); f++)
                    Game.Frames(1);
                Host.Finger(false);
                // Win and survival must both follow isBosLvl, and the double-coins offer shows
                // either way.
                Assert.Equal(won, cat.Win);
                Assert.Equal(won, cat.isCatAlive);
                Assert.True(Play.Shown("DoubleCoins"));
                // One second later the collected coins are in coin.Coin and in the bonusCoint
                // text; clicking DoubleCoins doubles both, e.g. 7 becomes 14 in the total and the
                // text.
                Play.Seconds(1);
                Assert.True(cat.coints > 0);
                Assert.Equal(cat.coints, coin.Coin);
                Assert.Equal(cat.coints.ToString(), cat.bonusCoint.text);
                Assert.True(Game.Click("DoubleCoins"));
                Assert.Equal(2 * cat.coints, coin.Coin);
                Assert.Equal((2 * cat.coints).ToString(), cat.bonusCoint.text);
                // The offer stays for 3 more seconds with coinDblProgress at 0.2, and is gone one
                // second after that.
                Play.Seconds(3);
                Assert.True(Play.Shown("DoubleCoins"));
                Assert.Equal(0.2f, Play.Find<BonusLevelCreator>().coinDblProgress.fillAmount, 3);
                Play.Seconds(1);
                Assert.False(Play.Shown("DoubleCoins"));
            }
            // After both runs, Next leads from the bonus scene back to GamePanel.
            Assert.True(Game.Click("Next"));
            Game.Frames(1);
            Assert.Equal("GamePanel", Host.scene);
        }

        [Fact]
        public void ProgressBarShowsTheDropDoneAndKeepsTheBest()
        {
            // A level with no rows, so the only thing below the rope is the ground.
            LoadLevel(0, () => Rows(false));
            CatController cat = Play.Find<CatController>();
            Game.Click("Play");
            Host.Finger(true);
            // Lowest cat height seen so far, starting at the rope's top.
            float low = 12.5f;
            // Up to 90 frames while the cat lives, the bar must equal the drop so far over 10; a
            // lowest y of 7.5 gives (12.5 - 7.5) / 10 = 0.5.
            for (int f = 0; f < 90 && cat.isCatAlive; f++)
            {
                Game.Frames(1);
                low = Math.Min(low, cat.Cat.transform.position.y);
                // The rope's top is at 12.5 and the ground 10 below the top when there are no rows.
                Assert.Equal((12.5f - low) / 10, Bar("Progress"), 3);
                // The label truncates the bar to a whole percent, so a bar of 0.456 reads "45
                // done".
                Assert.Equal((int)(Bar("Progress") * 100) + " done", Host.Live<Text>().First(t => t.name == "ProgressText").text);
            }
            Host.Finger(false);
            // The bar at death is the best so far: it must be above 0.5, stored in BestPoint, and
            // shown by the OldProgress slider after Restart.
            float best = Bar("Progress");
            Assert.True(!cat.isCatAlive && best > 0.5f);
            Assert.Equal(best, PlayerPrefs.GetFloat("BestPoint"));
            Assert.True(Game.Click("Restart"));
            Game.Frames(2);
            Assert.Equal(best, Bar("OldProgress"));
        }

        [Fact]
        public void BestIsNotLoweredByADeathAndIsClearedByAWin()
        {
            // A prop row 4 below the top, then a pin row 11 below that, with a saved best of 0.5
            // set before Play.
            LoadLevel(0, () => Rows(false, (4, Assets.props[0]), (11, Assets.pins[0])));
            PlayerPrefs.SetFloat("BestPoint", 0.5f);
            Game.Click("Play");
            // A swing later, when the drop meets the saw.
            Game.Frames(93);
            Host.Finger(true);
            Game.Frames(10);
            Host.Finger(false);
            // This death comes early, with a bar between 0.01 and 0.4, so the saved 0.5 must not
            // be lowered.
            Assert.False(Play.Find<CatController>().isCatAlive);
            Assert.InRange(Bar("Progress"), 0.01f, 0.4f);
            Assert.Equal(0.5f, PlayerPrefs.GetFloat("BestPoint"));

            // The next run has no rows and one kitten at y 9.5, just under the rope's top; holding
            // for 3 seconds must end in a win, and a win resets BestPoint to 0.
            Assets.levels.levels[0] = Rows(false);
            Assets.levels.levels[0].kittens = new[] { new KittenType { startPos = new Vector3(0, 9.5f, 0) } };
            Play.Seconds(3);
            Assert.True(Game.Click("Restart"));
            Game.Frames(2);
            Game.Click("Play");
            Host.Finger(true);
            Play.Seconds(3);
            Host.Finger(false);
            Assert.True(Play.Find<CatController>().Win);
            Assert.Equal(0f, PlayerPrefs.GetFloat("BestPoint"));
        }
    }
}
