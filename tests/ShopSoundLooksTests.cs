/*
 * Checks stored sound settings, the skin shop, level select, wall looks, cat visuals and screen
 * layout. Load resets the game and can replace one level's data. It then writes a fresh levels
 * save with one empty entry per level plus the given level, star total and coins, and loads the
 * scene. Empty builds an enemy-free level with the given kittens. Volumes reads eight audio
 * volumes in a fixed order: win, coin, two background tracks, shield, time, boss background and
 * boss hit.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ShopSoundLooksTests
    {
        static void Load(int level, int stars, int coins, Level data = null)
        {
            Game.Setup();
            if (data != null)
                Assets.levels.levels[level] = data;
            // One LevelForSave per level asset keeps the saved array as long as the level list,
            // and the JSON is stored before the scene loads so the scene starts from it.
            LevelForSave[] levels = Assets.levels.levels.Select(l => new LevelForSave()).ToArray();
            PlayerPrefs.SetString("levels", JsonUtility.ToJson(new LevelsForSave { currentLvl = level, maxLvl = level, maxStars = stars, _levels = levels }));
            coin.Coin = coins;
            Host.LoadScene("GamePanel");
            Game.Frames(1);
        }

        static Level Empty(params KittenType[] kittens)
        {
            return new Level { enemies = new EnemyType[0], kittens = kittens };
        }

        static float[] Volumes()
        {
            CatController cat = CatController.c;
            BackgroundAudioController back = Play.Find<BackgroundAudioController>();
            BossController boss = Play.Find<BossController>();
            return new[] { cat.winSound.volume, cat.coinCollect.volume, back.audio1.volume, back.audio2.volume, back.audioShield.volume, back.audioTime.volume, boss.audioFon.volume, boss.audioHit.volume };
        }

        [Fact]
        public void SoundTogglesAreStoredAndReadAtNextStart()
        {
            // Switching both toggles off stores 0 for sound and music, mutes all eight sources,
            // and puts both buttons on their off sprites.
            Load(9, 0, 0);
            UI_Controller ui = UI_Controller.c;
            Assert.All(Volumes(), v => Assert.Equal(1f, v));
            Assert.True(Game.Click("SoundDontAddAudio"));
            Assert.True(Game.Click("Music"));
            Game.Frames(1);
            Assert.Equal(0, PlayerPrefs.GetInt("sound"));
            Assert.Equal(0, PlayerPrefs.GetInt("music"));
            Assert.All(Volumes(), v => Assert.Equal(0f, v));
            Assert.Same(ui.soundOffNrmSprt, ui.soundImg.sprite);
            Assert.Same(ui.musicOffNrmSprt, ui.musicImg.sprite);

            // The next start must take the toggles from the stored values, not from the statics.
            CatController.soundOff = CatController.musicOff = false;
            Host.LoadScene("GamePanel");
            Game.Frames(1);
            Assert.True(CatController.soundOff && CatController.musicOff);
            Assert.All(Volumes(), v => Assert.Equal(0f, v));
            Game.Click("SoundDontAddAudio");
            Game.Frames(1);
            Assert.Equal(1, PlayerPrefs.GetInt("sound"));
            // With only sound back on, every volume returns to 1 except the two background tracks,
            // which stay 0 because music is still off.
            Assert.Equal(new[] { 1f, 1f, 0f, 0f, 1f, 1f, 1f, 1f }, Volumes());
            Assert.Same(UI_Controller.c.soundOnNrmSprt, UI_Controller.c.soundImg.sprite);
        }

        [Fact]
        public void ButtonsClickUnlessSoundIsOffOrTheyOptOut()
        {
            // Clicks counts live click-sound objects named "Button(Clone)(Clone)". RemoveAds adds
            // one, a RemoveAds click with sound off adds none, and neither SoundDontAddAudio click
            // adds one, so the count stays 1 until they are all gone five seconds later.
            Play.Load("GamePanel");
            Game.Frames(1);
            int Clicks() => Host.Live<AudioSource>().Count(s => s.gameObject.name == "Button(Clone)(Clone)");
            Game.Click("RemoveAds");
            Assert.Equal(1, Clicks());
            Game.Click("SoundDontAddAudio");
            Game.Click("RemoveAds");
            Game.Click("SoundDontAddAudio");
            Assert.Equal(1, Clicks());
            Play.Seconds(5);
            Assert.Equal(0, Clicks());
        }

        [Fact]
        public void CustomizeBuysACoinSkin()
        {
            // With 120 coins the new-skin badge shows. Opening Customize clears the badge and the
            // HasNewSkin key; on the first skin the left arrow is disabled and Buy cannot be
            // clicked.
            Load(0, 0, 120);
            CustomizeController shop = Play.Find<CustomizeController>();
            Material cat = shop.Cat.GetComponent<Renderer>().material;
            Assert.True(Play.Shown("NewSkin"));
            Assert.True(Game.Click("Customize"));
            Assert.False(Play.Shown("NewSkin"));
            Assert.False(PlayerPrefs.HasKey("HasNewSkin"));
            Assert.False(shop.leftArrow.interactable);
            Assert.False(Game.Click("Buy"));

            // Skin 1 is previewed in hideColor with price 50 and no effect, while the rope already
            // shows texture 1. Buying takes 120 to 70 coins, reveals the skin with its effect, and
            // saves it as sold and selected.
            Game.Click("Right");
            Assert.Equal(shop.hideColor, cat.color);
            Assert.False(Play.Shown("SkinEffect1"));
            Assert.Equal("50", shop.priceTxt.text);
            Game.Frames(1);
            Arqon rope = CatController.c.line._oldArqon;
            Assert.Same(rope.textures[1], rope.arqon.material.mainTexture);
            Assert.True(Game.Click("Buy"));
            Assert.Equal(70, coin.Coin);
            Assert.Equal(Color.white, cat.color);
            Assert.True(Play.Shown("SkinEffect1"));
            var saved = JsonUtility.FromJson<CustumizeForSave>(PlayerPrefs.GetString("customize"));
            Assert.True(saved.isSold[1]);
            Assert.Equal(1, saved.SelectedItem);

            // Buy on the next skin leaves the coins at 70. Two more steps reach the end, where the
            // right arrow turns off. Closing keeps the bought skin 1 on the cat and texture 1 on
            // the rope.
            Game.Click("Right");
            Game.Click("Buy");
            Assert.Equal(70, coin.Coin);
            Game.Click("Right");
            Game.Click("Right");
            Assert.False(shop.rightArrow.interactable);
            Game.Click("CustomizeClose");
            Game.Frames(1);
            Assert.Same(Assets.customize.elements[1].elementTexture, cat.mainTexture);
            Assert.Equal(Color.white, cat.color);
            Assert.Same(rope.textures[1], rope.arqon.material.mainTexture);
        }

        [Fact]
        public void StarSkinsOpenAtTheirStarsOrForCoins()
        {
            // Ten stars and one coin below settings.staredSkinCost: skins 0 and 3 start sold, so
            // skin 3 opens by stars. Skin 4's coin purchase fails until one more coin is added; it
            // then spends exactly staredSkinCost, becomes selected, and the saved JSON ends with
            // both sold flags true.
            Load(0, 10, settings.staredSkinCost - 1);
            CustomizeController shop = Play.Find<CustomizeController>();
            Assert.True(Play.Shown("NewSkin"));
            Assert.Equal(new[] { true, false, false, true, false }, SavingGame._savingGame.customize.isSold);
            Game.Click("Customize");
            for (int i = 0; i < 4; i++)
                Game.Click("Right");
            Assert.Equal("20", shop.priceTxt.text);
            Assert.True(Game.Click("BuyStarSkin"));
            Assert.False(SavingGame._savingGame.customize.isSold[4]);
            coin.Coin++;
            Game.Click("BuyStarSkin");
            Assert.Equal(0, coin.Coin);
            Assert.Equal(4, SavingGame._savingGame.customize.SelectedItem);
            Assert.Contains("true,true]", PlayerPrefs.GetString("customize"));

            // Back on the star-unlocked skin 3, Wear selects it, shows its effect and hides the
            // Wear button.
            Game.Click("Left");
            Assert.True(Game.Click("Wear"));
            Assert.Equal(3, SavingGame._savingGame.customize.SelectedItem);
            Assert.True(Play.Shown("SkinEffect3"));
            Assert.False(Play.Shown("Wear"));
        }

        [Fact]
        public void LevelItemsShowTheStarsAndOpenLevelsAfterAWin()
        {
            // The only kitten starts at (0, 10.5, 0), the cat's waiting spot in PlayTests, so a
            // four-second hold wins. Level select then shows level 0's first star and unlocks
            // level 1 but not level 2.
            Load(0, 0, 0, Empty(new KittenType { startPos = new Vector3(0, 10.5f, 0) }));
            UI_Controller ui = UI_Controller.c;
            Assert.True(ui.allLevelItems[1].locked.activeSelf);
            Game.Click("Play");
            Host.Finger(true);
            Play.Seconds(4);
            Assert.True(Play.Shown("WinPanel"));
            Assert.Equal(new[] { true, false, false }, ui.allLevelItems[0].stars.Select(s => s.activeSelf));
            Assert.False(ui.allLevelItems[1].locked.activeSelf);
            Assert.True(ui.allLevelItems[2].locked.activeSelf);
            Assert.Empty(Host.errors);
        }

        [Fact]
        public void WallTakesItsLevelsTextureARoofAndAHue()
        {
            // Level 27 uses the second wall texture and has exactly one Roof object. The tint's
            // largest channel is 0.9 and its smallest 0.5, which leaves only the hue free.
            Load(27, 0, 0);
            WallController wall = Play.Find<WallController>();
            Material pattern = wall.PatternObj.GetComponent<Renderer>().material;
            Assert.Same(wall.colors[1], pattern.mainTexture);
            Assert.Single(Host.Live<Transform>(), t => t.gameObject.name.StartsWith("Roof"));
            Color c = pattern.color;
            Assert.Equal(0.9f, Mathf.Max(c.r, Mathf.Max(c.g, c.b)), 3);
            Assert.Equal(0.5f, Mathf.Min(c.r, Mathf.Min(c.g, c.b)), 3);
        }

        [Fact]
        public void LooksFollowTheSwingingCat()
        {
            // Before Play, the character texture is on its renderer, and no meow plays in the
            // first 2.8 s after Play.
            Load(0, 0, 0, Empty());
            GameObject cat = CatController.c.Cat;
            Arqon rope = CatController.c.line._oldArqon;
            Material ground = Play.Find<GroundMat>().GetComponent<Renderer>().material;
            AudioSource meow = cat.GetComponent<AudioSource>();
            Assert.Same(Play.Find<CharacterMaterial>().mainTexture, Play.Find<CharacterMaterial>().GetComponent<Renderer>().material.mainTexture);
            Game.Click("Play");
            Play.Seconds(2.8f);
            Assert.False(meow.isPlaying);

            // The eyes share the cat's position and rotation. The rope start faces along the rope
            // toward its end, the texture tiling on x equals the rope length, and a scale set on
            // the start returns to world scale 1 a frame later.
            Transform eyes = Play.Find<EyeOpenClose>().transform;
            Assert.Equal(cat.transform.position, eyes.position);
            Assert.Equal(cat.transform.rotation, eyes.rotation);
            Vector3 start = rope.start.transform.position, end = rope.end.transform.position;
            Assert.True(Mathf.Abs(start.x - end.x) > 0.5f);
            Assert.True(Vector3.Distance((start - end).normalized, rope.start.transform.rotation * Vector3.right) < 0.001f);
            Assert.Equal(Vector3.Distance(start, end), rope.arqon.material.GetTextureScale("_MainTex").x, 3);
            rope.start.transform.localScale = new Vector3(2, 2, 2);
            Game.Frames(1);
            Assert.Equal(Vector3.one, rope.start.transform.lossyScale);

            // By 3.1 s a meow from the CatSoundController clips is playing and the ground tint has
            // changed with every channel at least 0.55. Once that meow is stopped, another starts
            // within 3.1 s.
            Color before = ground.color;
            Play.Seconds(0.3f);
            Assert.True(meow.isPlaying);
            Assert.Contains(meow.clip, cat.GetComponent<CatSoundController>().clips);
            Assert.NotEqual(before, ground.color);
            Assert.True(new[] { ground.color.r, ground.color.g, ground.color.b }.Min() >= 0.55f);

            meow.Stop();
            Play.Seconds(3.1f);
            Assert.True(meow.isPlaying);
            Assert.Empty(Host.errors);
        }

        [Fact]
        public void ScreenLooks()
        {
            // At 1920 by 1080 the CurrectImage is 120 square on a fresh load and 200 square after
            // Play.Load. The build date label shows, and after a duplicate BuildDateShower is
            // added only one is live a frame later.
            Game.Setup();
            Host.SetScreen(1920, 1080);
            Host.LoadScene("GamePanel");
            Game.Frames(1);
            Assert.Equal(new Vector2(120, 120), Play.Find<CurrectImage>().GetComponent<RectTransform>().sizeDelta);
            Play.Load("GamePanel");
            Game.Frames(1);
            Assert.Equal(new Vector2(200, 200), Play.Find<CurrectImage>().GetComponent<RectTransform>().sizeDelta);

            Assert.True(Play.Shown("BuildDateLabel"));
            Object.Instantiate(Play.Find<BuildDateShower>().gameObject);
            Game.Frames(1);
            Assert.Single(Host.Live<BuildDateShower>());

            // Each RemoveAds click switches the image between the highlighted sprites of Sprite_2
            // and Sprite_1.
            Button_image swap = Play.Find<Button_image>();
            Game.Click("RemoveAds");
            Assert.Same(swap.Sprite_2.highlightedSprite, swap.button_element.image.sprite);
            Game.Click("RemoveAds");
            Assert.Same(swap.Sprite_1.highlightedSprite, swap.button_element.image.sprite);
        }
    }
}
