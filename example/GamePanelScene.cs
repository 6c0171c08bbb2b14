/*
 * Builds the main game scene from the shared Assets in a set order: ground, cat rig, audio, fresh
 * save, ad manager and coin store, then the LevelDesigner, the UI with its shop and HUD, the boss,
 * the progress bars, the wall and a few canvas extras. The ground must exist before the cat rig,
 * and the cat rig before the shop, HUD, boss and progress, since they read its Cat object, its
 * Coat child and its rope. Make.Blank is called on the UI, the shop and the boss only after their
 * real fields are set. NewSave and StartPositions are shared with BonusScene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The "GamePanel" scene: a level built from its data, the cat, the HUD with its panels and
    /// windows, the shop, the boss and the looks.
    /// </summary>
    public static class GamePanelScene
    {
        public static void Build()
        {
            GameObject ground = CatRig.Ground(-100);
            CatController cat = CatRig.Make(ground);
            CatRig.Audio();
            NewSave();
            Make.Add<abADManager>("AdManager");
            Make.Add<Coints>("Coints")._levels = Assets.levels;

            LevelDesigner designer = Make.Add<LevelDesigner>("LevelDesigner");
            designer._levels = Assets.levels;
            designer._enemy = Assets.enemy;
            designer.kitten = Assets.kitten;
            designer.ground = ground;
            // OldObj is a second object at the rope top's spot, apart from the cat rig's own
            // RopeTop.
            designer.OldObj = Make.At("Top", new Vector3(0, 12.5f, 0));
            // StartPositions makes new objects on every call, so this scene and BonusScene each
            // get their own three.
            designer.startPositions = StartPositions();

            UI_Controller ui = Make.Add<UI_Controller>("UI");
            Transform canvas = ui.transform;
            // Customize reads cat.Cat and its Coat child, so it needs the cat rig built above.
            Customize(cat, ui, canvas);
            Hud(ui, cat, canvas);
            // Runs after Customize and Hud, so only the UI fields still empty after them get blank
            // children.
            Make.Blank(ui);
            Make.Add<SkinVideo>("SkinVideo");
            Boss(cat);
            Progress(cat, ground);

            WallController wall = Make.Add<WallController>("Wall");
            // Four blank colour textures; the roof count is Assets.Roofs, matching the "Roofs/0"
            // to "Roofs/2" resources registered in Assets.Make.
            wall.colors = Make.Blanks<Texture2D>(4);
            wall._level = Assets.levels;
            wall.PatternObj = Make.Object("Pattern", wall.transform);
            wall.PatternObj.AddComponent<MeshRenderer>();
            wall.RoofsCount = Assets.Roofs;
            wall.PatternColor = new Color(0.9f, 0.5f, 0.5f);

            BuildDateShower date = Make.Add<BuildDateShower>("BuildDate", canvas);
            date.showPlace = Make.Text("BuildDateLabel", date.transform, "built today", false);
            // A 200 by 120 image with CurrectImage set to autoCorrect.
            RectTransform square = Make.Rect("SquareImage", canvas);
            square.sizeDelta = new Vector2(200, 120);
            square.gameObject.AddComponent<Image>();
            square.gameObject.AddComponent<CurrectImage>().autoCorrect = true;
            // The privacy entry is a rect carrying a TextPic from UnityEngine.UI.Extensions plus
            // testHref.
            Make.Rect("Privacy", canvas).gameObject.AddComponent<UnityEngine.UI.Extensions.TextPic>().gameObject.AddComponent<testHref>();
        }

        /// <summary>The save with the new-game values; its Awake loads the stored save over them.</summary>
        public static void NewSave()
        {
            SavingGame save = Make.Add<SavingGame>("SavingGame");
            // One empty LevelForSave per level in Assets.levels, so the save's array length
            // follows the level asset's.
            save.levels = new LevelsForSave { _levels = new LevelForSave[Assets.levels.levels.Length] };
            for (int i = 0; i < save.levels._levels.Length; i++)
                save.levels._levels[i] = new LevelForSave();
            save.customize = new CustumizeForSave { isSold = new bool[Assets.Skins] };
            // Only skin 0 starts owned, the one Assets.Make prices at 0; isSold has one entry per
            // skin.
            save.customize.isSold[0] = true;
        }

        public static GameObject[] StartPositions()
        {
            // Three start markers at the rope-top height, at x -5, 0 and 5.
            return new GameObject[] { Make.At("StartHighest", new Vector3(-5, 12.5f, 0)), Make.At("StartCentre", new Vector3(0, 12.5f, 0)), Make.At("StartLow", new Vector3(5, 12.5f, 0)) };
        }

        static void Hud(UI_Controller ui, CatController cat, Transform canvas)
        {
            ui.tapPanel = Make.Object("TapPanel", canvas);
            // The Play button calling startGame sits in the tap panel; the tap level text, level
            // panel and menu sit directly on the UI object.
            Make.Button("Play", ui.tapPanel.transform, ui.startGame);
            ui.tapPanelLvlTxt = Make.Text("TapLevel", canvas);
            ui.levelPanel = Make.Text("LevelPanel", canvas, "", false).gameObject;
            ui.menuPanel = Make.Object("Menu", canvas);

            ui.levelUI = Make.Rect("LevelUI", canvas);
            ui.currentLvl = Make.Text("CurrentLevel", ui.levelUI);
            ui.nextLvl = Make.Text("NextLevel", ui.levelUI);
            ui.bossLevel = Make.Text("BossLevel", ui.levelUI);
            ui.coinsUI = Make.Rect("CoinsUI", canvas);
            ui.cointText = Make.Text("Coins", ui.coinsUI);
            ui.FreeCoinButton = Make.Button("FreeCoins", ui.coinsUI, ui.GetFreeCoins).gameObject;
            ui.FreeCoins = Make.Object("FreeCoinsReward", ui.coinsUI, false);
            Make.Text("FreeCoinsText", ui.FreeCoins.transform);
            ui.FreeCoinEffect = Make.Object("FreeCoinEffect", ui.coinsUI, false);
            ui.starsUI = Make.Rect("StarsUI", canvas);
            ui.starText = Make.Text("Stars", ui.starsUI);
            ui.skinVideoUI = Make.Rect("SkinVideoUI", canvas);
            ui.GetSkinForAdButton = Make.Button("SkinVideo", ui.skinVideoUI, ui.WachVideoForSkin).gameObject;
            ui.tutorialUI = Make.Rect("TutorialUI", canvas);
            Make.Button("Tutorial", ui.tutorialUI, ui.goTutorial);
            ui.removeAddsUI = Make.Rect("RemoveAdsUI", canvas);
            // Remove Ads is made with no listener; its Button_image is attached and given the
            // button first, and then ChangeImage becomes its only click handler.
            Button removeAds = Make.Button("RemoveAds", ui.removeAddsUI, null);
            Button_image swap = removeAds.gameObject.AddComponent<Button_image>();
            swap.button_element = removeAds;
            swap.Sprite_1.highlightedSprite = new Sprite();
            swap.Sprite_2.highlightedSprite = new Sprite();
            removeAds.onClick.AddListener(swap.ChangeImage);
            ui.menuUI = Make.Rect("MenuUI", canvas);
            ui.soundBtn = Make.Button("SoundDontAddAudio", ui.menuUI, ui.on_off_sound);
            ui.soundImg = ui.soundBtn.image;
            ui.musicBtn = Make.Button("Music", ui.menuUI, ui.on_off_music);
            ui.musicImg = ui.musicBtn.image;
            Make.Button("Share", ui.menuUI, ui.Share);
            // Five level items for levels 0 to 4 under the menu panel.
            for (int i = 0; i < 5; i++)
                ui.allLevelItems.Add(LevelItem(i, ui.menuPanel.transform));

            ui.scoreTxt = Make.Text("Score", canvas);
            ui.ScoreYozuvi = Make.Text("ScoreLabel", canvas, "score").gameObject;
            ui.AdNotReady = Make.Add<Animation>("AdNotReady", canvas);

            ui.winPanel = Make.Object("WinPanel", canvas, false);
            Transform win = ui.winPanel.transform;
            ui.WinPanelTxt = Make.Text("WinTitle", win);
            ui.wonPnlScoreTxt = Make.Text("WinScore", win);
            ui.lousePnlCointTxt = Make.Text("WinCoins", win);
            ui.star1 = Make.Object("Star1", win, false);
            ui.star2 = Make.Object("Star2", win, false);
            ui.star3 = Make.Object("Star3", win, false);
            // Next and Replay call the same restart_nextGame, with true for the next level and
            // false for a replay; only Replay goes into DisableOnBossLevelLose.
            ui.playBtn = Make.Button("Next", win, () => ui.restart_nextGame(true));
            GameObject replay = Make.Button("Replay", win, () => ui.restart_nextGame(false)).gameObject;
            ui.DisableOnBossLevelLose = new List<GameObject> { replay };
            GameObject doubleCoins = Make.Button("DoubleCoins", win, ui.WatchRewardedVideoFor2XCoint).gameObject;
            ui.coinDblProgress = Make.Rect("DoubleCoinsBar", doubleCoins.transform).gameObject.AddComponent<Image>();

            ui.losePanel = Make.Object("LosePanel", canvas, false);
            Transform lose = ui.losePanel.transform;
            GameObject resume = Make.Button("Resume", lose, ui.WatchRewardedVideo).gameObject;
            ui.resumeTxt1 = Make.Text("ResumeSeconds", resume.transform);
            ui.resumeProgress = Make.Rect("ResumeBar", resume.transform).gameObject.AddComponent<Image>();
            // The remaining-resumes text starts at "3".
            ui.resumeCounterTxt = Make.Text("ResumesLeft", resume.transform, "3");
            // resumeObj mixes buttons from two panels: Resume from the lose panel and DoubleCoins
            // from the win panel.
            ui.resumeObj = new GameObject[] { resume, doubleCoins };
            ui.LoseRestarter = Make.Button("Restart", lose, ui.nextLvlInLouse).gameObject;
            ui.loseKittinTxt = Make.Text("NoKittens", lose, "no kittens saved", false);

            ui.SkipLevelWindow = Make.Object("SkipLevelWindow", canvas, false);
            Make.Button("SkipLevel", ui.SkipLevelWindow.transform, ui.SkipThisLevel);
            // Closing the skip window first calls EnableTiming and then hides the window.
            Make.Button("SkipLevelClose", ui.SkipLevelWindow.transform, () => { ui.EnableTiming(); ui.SkipLevelWindow.SetActive(false); });
            ui.shieldWindow = Make.Object("ShieldWindow", canvas, false);
            Make.Button("ShieldYes", ui.shieldWindow.transform, ui.startWithShield);
            Make.Button("ShieldNo", ui.shieldWindow.transform, ui.cancelShield);
            ui.BossTutorial = Make.Object("BossTutorial", canvas, false);
        }

        static LevelItems LevelItem(int level, Transform parent)
        {
            // The item keeps the zero-based level but its name adds one, so level 0 becomes
            // "LevelItem1".
            LevelItems item = Make.Add<LevelItems>("LevelItem" + (level + 1), parent);
            item.level = level;
            item.levelText = Make.Text("LevelItemNumber", item.transform);
            // The three star objects share the name "Star" and are told apart only by their order
            // in the array.
            item.stars = new GameObject[] { Make.Object("Star", item.transform), Make.Object("Star", item.transform), Make.Object("Star", item.transform) };
            item.locked = Make.Object("Locked", item.transform);
            return item;
        }

        static void Customize(CatController cat, UI_Controller ui, Transform canvas)
        {
            CustomizeController shop = Make.Add<CustomizeController>("CustomizeController");
            shop.Cat = cat.Cat;
            // GetChild(1) is the Coat, made second under the cat in CatRig.Make after Feet; adding
            // a child before it there would hand the shop a different object.
            shop.Coat = cat.Cat.transform.GetChild(1).gameObject;
            shop.customize = Assets.customize;
            shop.levels = Assets.levels;
            shop.hideColor = new Color(0.1f, 0.1f, 0.1f);
            shop._particles = new GameObject[Assets.Skins];
            for (int i = 0; i < Assets.Skins; i++)
                shop._particles[i] = Make.Object("SkinEffect" + i, cat.Cat.transform, false);
            ui.customizeUI = Make.Rect("CustomizeUI", canvas);
            Make.Button("Customize", ui.customizeUI, shop.show_hideCustomizePanel);
            shop.customNotification = Make.Object("NewSkin", ui.customizeUI, false);
            // The shop's customizeUI and the UI controller's customizePanel are the same hidden
            // panel object.
            shop.customizeUI = ui.customizePanel = Make.Object("CustomizePanel", canvas, false);
            Transform panel = shop.customizeUI.transform;
            Make.Button("CustomizeClose", panel, shop.show_hideCustomizePanel);
            // Both arrows call leftButtonClick: true for left, false for right.
            shop.leftArrow = Make.Button("Left", panel, () => shop.leftButtonClick(true));
            shop.rightArrow = Make.Button("Right", panel, () => shop.leftButtonClick(false));
            shop.curremtBtn = Make.Button("Current", panel, null);
            shop.wearBtn = Make.Button("Wear", panel, shop.selectSkin);
            // Current and Locked are made with no click handler.
            shop.lockedBtn = Make.Button("Locked", panel, null);
            shop.buyBtn = Make.Button("Buy", panel, shop.buyElement);
            // The star-skin button and the plain Buy button both call buyElement.
            shop.buybutton2 = Make.Button("BuyStarSkin", panel, shop.buyElement);
            shop.priceTxt = Make.Text("Price", panel);
            // Fills whatever public object fields of the shop are still empty after the
            // assignments above.
            Make.Blank(shop);
        }

        static void Boss(CatController cat)
        {
            BossController boss = Make.Add<BossController>("BossController");
            // The boss starts at x -15, outside its left and right points at x -6 and 6, with a
            // 1.5 trigger and a kinematic body.
            boss.transform.position = new Vector3(-15, 0, 0);
            Make.Trigger(boss.gameObject, 1.5f);
            boss.gameObject.AddComponent<Rigidbody>().isKinematic = true;
            boss.leftPoint = Make.At("BossLeft", new Vector3(-6, 0, 0));
            boss.rightPoint = Make.At("BossRight", new Vector3(6, 0, 0));
            // The boss shares the cat rig's rope and controller and gets all 15 BossHealthBar
            // prefabs from Assets.
            boss.lineController = cat.line;
            boss._cat = cat;
            boss.bosses = Assets.bosses;
            boss.bossHit = Assets.particle;
            boss.lineParent = Make.Object("BossLine", boss.transform, false);
            boss.tutun = Make.Object("BossSmoke", boss.transform, false);
            // The two lose messages start hidden, while BossLoseText stays active.
            boss.looseRoupe = Make.Text("BossCutRope", boss.transform, "the boss cut the rope", false).gameObject;
            boss.louseGround = Make.Text("BossLanded", boss.transform, "the boss landed first", false).gameObject;
            boss.louseTxt = Make.Object("BossLoseText", boss.transform);
            boss.speed = 1;
            boss.hitSounds = Make.Blanks<AudioClip>(2);
            Make.Blank(boss);
        }

        static void Progress(CatController cat, GameObject ground)
        {
            // Each progress bar is a root rect carrying a Slider, with GameProgress added to the
            // same object.
            GameProgress progress = Make.Rect("Progress", null).gameObject.AddComponent<Slider>().gameObject.AddComponent<GameProgress>();
            progress.line = cat.line;
            progress.ground = ground;
            progress.cat = cat;
            progress.louseProgressTxt = Make.Text("ProgressText", progress.transform);
            // The second bar is flagged isOld and is given no rope, ground or cat.
            GameProgress old = Make.Rect("OldProgress", null).gameObject.AddComponent<Slider>().gameObject.AddComponent<GameProgress>();
            old.isOld = true;
        }
    }
}
