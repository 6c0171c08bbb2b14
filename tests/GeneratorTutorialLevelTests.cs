/*
 * Checks the level generator against a table of rules, the loader and tutorial scene flows, how
 * one level lays out its rows, kittens and ground, and how each row move type shifts its pins.
 * Facts drive scenes through the shared Game, Play and Host helpers and read back live objects,
 * shown panels and PlayerPrefs keys. Several start from Game.Setup and fill Assets.levels.levels
 * or PlayerPrefs before loading a scene. Row builds a one-pin test row, while Hold and Tap press
 * the finger for a number of frames, so the tutorial fact reads as a sequence of gestures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static CountType;
using static MoveType;

namespace Tests
{
    public class GeneratorTutorialLevelTests
    {
        [Fact]
        public void GeneratorFollowsItsTable()
        {
            Game.Setup();
            // A tutorialComplate key set before generating must be gone one frame later.
            PlayerPrefs.SetInt("tutorialComplate", 1);
            Game.Generate();
            Game.Frames(1);
            Assert.False(PlayerPrefs.HasKey("tutorialComplate"));
            Level[] levels = Assets.levels.levels;
            Assert.Equal(150, levels.Length);
            // One entry per block of ten levels for the first 110: level l uses entry l / 10, e.g.
            // level 57 gives rotary and couple.
            MoveType[] moves = { frozen, movable, movable, movable, rotary, rotary, rotary, top_down, dioganal, dioganalInverse, afterHitTop };
            CountType[] counts = { Alone, Alone, couple, triple, Alone, couple, triple, Alone, Alone, Alone, Alone };
            for (int l = 0; l < 150; l++)
            {
                EnemyType[] rows = levels[l].enemies;
                // Row count: 12 on every tenth level (l % 10 == 9); otherwise 7 below 5, 8 for 5
                // and 6, 10 for 7 to 9, then 12 plus 2 for every five levels up to 34, and from 35
                // on 21 plus one per ten. With integer division, l = 23 gives 12 + 13 / 5 * 2 = 16
                // and l = 60 gives 21 + 26 / 10 = 23.
                int n = l % 10 == 9 ? 12 : l < 5 ? 7 : l < 7 ? 8 : l < 10 ? 10 : l < 35 ? 12 + (l - 10) / 5 * 2 : 21 + (l - 34) / 10;
                Assert.Equal(l % 10 == 9, levels[l].isBosLvl);
                Assert.Equal(n, rows.Length);
                Assert.Equal(3, levels[l].kittens.Length);
                int last = 0;
                foreach (KittenType kitten in levels[l].kittens)
                {
                    // Row index from a kitten's height, with rows 10 apart starting at -2.5: y -17
                    // gives ceil(14.5 / 10) = 2, between rows 1 and 2; rows must strictly increase
                    // from kitten to kitten and stay above the last row.
                    int row = (int)Math.Ceiling((-2.5f - kitten.startPos.y) / 10);
                    Assert.InRange(row, last + 1, n - 1);
                    // A pos type maps to x as 5 * ((int)_posType - 1), so value 0 gives -5 and
                    // value 2 gives 5; the kitten's x must lie between the two rows around it.
                    float a = 5 * ((int)rows[row - 1]._posType - 1), b = 5 * ((int)rows[row]._posType - 1);
                    Assert.InRange(kitten.startPos.x, Math.Min(a, b), Math.Max(a, b));
                    last = row;
                }
                // plain is the ordinary pin row, frozen singles before level 100 and frozen
                // couples from then on; any pin row that differs must match the block's table
                // entry, and from 110 on that is a frozen single standing out among frozen
                // couples.
                var plain = (frozen, l < 100 ? Alone : couple);
                var carried = l < 110 ? (moves[l / 10], counts[l / 10]) : (frozen, Alone);
                int props = 0, carriers = 0;
                for (int i = 0; i < n; i++)
                {
                    // The first row is 15 below the top, every later one 10 below the previous.
                    Assert.Equal(i == 0 ? 15f : 10f, rows[i].deltaY);
                    var type = (rows[i]._moveType, rows[i]._countType);
                    if (Assets.props.Contains(rows[i]._insideActor))
                    {
                        props++;
                        Assert.Equal((frozen, Alone), type);
                    }
                    else
                    {
                        Assert.Contains(rows[i]._insideActor, Assets.pins);
                        if (type != plain)
                        {
                            carriers++;
                            Assert.Equal(carried, type);
                        }
                    }
                }
                // Exactly one such row per level from 10 on and none before; props are all frozen
                // singles, none in the first ten levels and at most n - 6 after.
                Assert.Equal(l < 10 ? 0 : 1, carriers);
                Assert.InRange(props, 0, l < 10 ? 0 : n - 6);
            }
        }

        [Fact]
        public void LoaderOpensTutorialUntilItIsComplete()
        {
            // Runs once without and once with tutorialComplate set, recording the loader slider
            // until the scene changes or 30 values are taken.
            foreach (bool done in new[] { false, true })
            {
                Game.Setup();
                if (done)
                    PlayerPrefs.SetInt("tutorialComplate", 1);
                Host.LoadScene("Loader");
                Slider bar = Play.Find<Slider>();
                List<float> values = new List<float>();
                while (Host.scene == "Loader" && values.Count < 30)
                {
                    Game.Frames(1);
                    values.Add(bar.value);
                }
                Assert.Equal(done ? "GamePanel" : "Tutorial", Host.scene);
                // The values must start at 0, never fall, and end at 0.9 or more; the next scene
                // is Tutorial until the tutorial is complete.
                Assert.Equal(values.OrderBy(v => v), values);
                Assert.Equal(0f, values[0]);
                Assert.True(values.Last() >= 0.9f);
            }
        }

        [Fact]
        public void TutorialPlaysThrough()
        {
            Play.Load("Tutorial");
            Game.Frames(1);
            // The panels must follow in turn: TouchPanel, then HoldPanel 40 frames after StartTap,
            // then ReleasePanel after a 30-frame hold.
            Assert.True(Play.Shown("TouchPanel"));
            Assert.True(Game.Click("StartTap"));
            Game.Frames(40);
            Assert.True(Play.Shown("HoldPanel"));
            Hold(30);
            Assert.True(Play.Shown("ReleasePanel"));
            Host.Finger(false);
            Game.Frames(40);
            // After release and 40 frames, a 10-frame hold brings CoinPanel; 130 frames later no
            // coin is live and KittyPanel1 has replaced it.
            Hold(10);
            Assert.True(Play.Shown("CoinPanel"));
            Game.Frames(130);
            Assert.Null(Play.Find<Coin>());
            Assert.False(Play.Shown("CoinPanel"));
            Assert.True(Play.Shown("KittyPanel1"));
            Host.Finger(false);
            Game.Frames(2);
            // Each tap moves the Kitty text on: the first live text whose object name starts with
            // Kitty is KittyPanel2, then KittyPanel3, then none, compared as the empty string.
            foreach (string panel in new[] { "KittyPanel2", "KittyPanel3", "" })
            {
                Tap();
                Assert.Equal(panel, Host.Live<Text>().Select(t => t.gameObject.name).FirstOrDefault(n => n.StartsWith("Kitty")) ?? "");
            }
            // A 150-frame hold must reach FinishPanel with one kitty collected; a tap then leaves
            // for GamePanel and saves tutorialComplate as 1.
            Hold(150);
            Assert.True(Play.Shown("FinishPanel"));
            Assert.Single(Play.Find<CatController>().Kitties);
            Host.Finger(false);
            Game.Frames(2);
            Tap();
            Assert.Equal("GamePanel", Host.scene);
            Assert.Equal(1, PlayerPrefs.GetInt("tutorialComplate"));
        }

        [Fact]
        public void TutorialDeathRestartsAndSkipLeaves()
        {
            Play.Load("Tutorial");
            Game.Frames(1);
            Game.Click("StartTap");
            tutorialController first = Play.Find<tutorialController>();
            // A prop placed on the cat must bring up LosePanel within two frames.
            UnityEngine.Object.Instantiate(Assets.props[0], Play.Find<CatController>().Cat.transform.position, Quaternion.identity);
            Game.Frames(2);
            Assert.True(Play.Shown("LosePanel"));
            // A tap restarts the tutorial with a new tutorialController, back at TouchPanel and
            // still not complete; SkipTutorial then goes to GamePanel and saves the key.
            Tap();
            Assert.NotSame(first, Play.Find<tutorialController>());
            Assert.True(Play.Shown("TouchPanel"));
            Assert.False(PlayerPrefs.HasKey("tutorialComplate"));
            Assert.True(Game.Click("SkipTutorial"));
            Game.Frames(1);
            Assert.Equal("GamePanel", Host.scene);
            Assert.Equal(1, PlayerPrefs.GetInt("tutorialComplate"));
        }

        [Fact]
        public void LevelBuildsRowsKittensAndGround()
        {
            Game.Setup();
            KittenType[] kittens = { new KittenType { startPos = new Vector3(2, -5, 0), isRight = true }, new KittenType { startPos = new Vector3(-3, -15, 0) } };
            // Three rows that use Row's deltaY of 10 and one, two and three pins, with two
            // kittens, the first facing right.
            Assets.levels.levels[4] = new Level { enemies = new[] { Row(frozen, Alone, PosType.low), Row(frozen, couple, PosType.highest), Row(frozen, triple, PosType.low) }, kittens = kittens };
            Host.LoadScene("GamePanel");
            SavingGame._savingGame.levels.currentLvl = 4;
            Game.Frames(1);
            List<Enemy> rows = Host.Live<Enemy>();
            // Rows are centred at y 2.5, -7.5 and -17.5, each 10 below the last.
            Assert.Equal(new[] { new Vector3(5, 2.5f, 0), new Vector3(-5, -7.5f, 0), new Vector3(0, -17.5f, 0) }, rows.Select(e => e.transform.position));
            Assert.Equal(new[] { 1, 2, 3 }, rows.Select(e => e.GetComponentsInChildren<Pins>().Length));
            // A triple lays its pins out at x 0, -5 and 5 in child order.
            Assert.Equal(new[] { 0f, -5f, 5f }, rows[2].GetComponentsInChildren<Pins>().Select(p => p.transform.position.x));
            List<Kitten> live = Host.Live<Kitten>();
            Assert.Equal(kittens.Select(k => k.startPos), live.Select(k => k.transform.position));
            // isRight gives a yaw of 0 and the default 180, read through eulerAngles and rounded.
            Assert.Equal(new[] { 0f, 180f }, live.Select(k => (float)Math.Round(k.transform.rotation.eulerAngles.y)));
            // The ground is at -27.5, 10 below the last row.
            Assert.Equal(-27.5f, Play.Find<GroundMat>().transform.position.y);
        }

        [Fact]
        public void RowsMoveByTheirType()
        {
            Game.Setup();
            // The first afterHitTop row gets deltaY and deltaX of 1, while the second keeps Row's
            // 10 and 3; only the first is expected to move.
            EnemyType hit = Row(afterHitTop, Alone);
            hit.deltaY = hit.deltaX = 1;
            Assets.levels.levels[0] = new Level
            {
                enemies = new[] { hit, Row(afterHitTop, Alone), Row(movable, Alone), Row(movable, couple), Row(movable, triple), Row(top_down, Alone), Row(top_down, couple), Row(rotary, Alone), Row(dioganal, Alone), Row(dioganalInverse, Alone), Row(frozen, Alone) },
                kittens = new KittenType[0]
            };
            Host.LoadScene("GamePanel");
            Game.Frames(30);
            List<Enemy> rows = Host.Live<Enemy>();
            // After 30 frames every pin's world position is stored, and one more frame runs, so
            // step is each pin's move within that frame.
            Dictionary<Transform, Vector3> before = rows.SelectMany(e => e.GetComponentsInChildren<Pins>()).ToDictionary(p => p.transform, p => p.transform.position);
            Game.Frames(1);
            foreach (Enemy row in rows)
            {
                MoveType move = row.enemy._moveType;
                Vector3 centre = row.transform.position;
                Transform[] copies = row.GetComponentsInChildren<Pins>().Select(p => p.transform).ToArray();
                // The line object is active for every type but frozen and rotary; pins must move
                // for every type but frozen, and for afterHitTop only in the first row.
                Assert.Equal(move != frozen && move != rotary, row.lineGO.activeSelf);
                Assert.Equal(move == afterHitTop ? row == rows[0] : move != frozen, copies.Any(t => t.position != before[t]));
                foreach (Transform copy in copies)
                {
                    Vector3 step = copy.position - before[copy];
                    // movable keeps pins at the row's height and top_down keeps them at its x.
                    if (move == movable)
                        Assert.Equal(centre.y, copy.position.y);
                    if (move == top_down)
                        Assert.Equal(centre.x, copy.position.x);
                    // Diagonal pins stay on the line y - cy = x - cx for dioganal and y - cy = cx
                    // - x for dioganalInverse, and dioganal moves both axes the same way.
                    if (move == dioganal || move == dioganalInverse)
                    {
                        Assert.Equal(move == dioganal, step.x * step.y > 0);
                        Assert.Equal(move == dioganal ? copy.position.x - centre.x : centre.x - copy.position.x, copy.position.y - centre.y, 3);
                    }
                    // rotary turns the row's transform while each pin keeps the identity rotation
                    // in world space.
                    if (move == rotary)
                        Assert.True(copy.rotation == Quaternion.identity && row.transform.rotation != Quaternion.identity);
                    // The first row's pins go up; the second row's pins sit exactly 3 below its
                    // centre.
                    if (move == afterHitTop)
                        Assert.True(row == rows[0] ? step.y > 0 : copy.position.y == centre.y - 3);
                }
                // In a triple the second and third pins mirror each other in local x about the
                // row's centre.
                if (row.enemy._countType == triple)
                    Assert.Equal(-copies[1].localPosition.x, copies[2].localPosition.x, 3);
            }
        }

        [Fact]
        public void KeyPClearsPlayerPrefs()
        {
            Play.Load("GamePanel");
            Game.Frames(1);
            // A GamePanel scene holds a sound key after one frame, and pressing P must remove it.
            Assert.True(PlayerPrefs.HasKey("sound"));
            Host.Key(KeyCode.P);
            Game.Frames(1);
            Assert.False(PlayerPrefs.HasKey("sound"));
        }

        static EnemyType Row(MoveType move, CountType count, PosType position = PosType.centre)
        {
            // One pin per row, 10 below the previous, with deltaX 3 and moveSpeed 1; the position
            // defaults to centre.
            return new EnemyType { _moveType = move, _countType = count, _posType = position, deltaY = 10, deltaX = 3, moveSpeed = 1, _insideActor = Assets.pins[0] };
        }

        static void Hold(int frames)
        {
            // Leaves the finger down; callers release it themselves.
            Host.Finger(true);
            Game.Frames(frames);
        }

        static void Tap()
        {
            // A 2-frame press, a release, then 2 more frames before the caller's next check.
            Hold(2);
            Host.Finger(false);
            Game.Frames(2);
        }
    }
}
