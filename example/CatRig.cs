/*
 * Builds the cat hierarchy and the scene services every playable scene shares. Make hangs a
 * CatController under a rope top at (0, 12.5, 0), puts the cat two units below it with its feet,
 * coat and face, and fills the controller's effect, timer, sound and kitten-point fields. It reads
 * Assets, so Assets.Make must have run first, and it needs the object Ground returns because the
 * kitten finish points hang under it. Audio adds the managers that take the "Sounds/" paths
 * registered in Assets.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The cat as the GamePanel, Tutorial and Bonus scenes hold it: the rope's top at y 12.5, the
    /// swinging pivot under it, the cat under that with its feet, and the rope.
    /// </summary>
    public static class CatRig
    {
        public static CatController Make(GameObject ground)
        {
            GameObject top = Example.Make.At("RopeTop", new Vector3(0, 12.5f, 0));
            CatController controller = Example.Make.Add<CatController>("CatController", top.transform);
            controller.delta = 40f;
            controller._levels = Assets.levels;

            // The controller sits at the rope top's origin, so the cat ends at world y 10.5.
            GameObject cat = Example.Make.At("Cat", Vector3.down * 2, controller.transform);
            cat.tag = "Player";
            cat.AddComponent<Cat>();
            Example.Make.Trigger(cat, 0.5f);
            cat.AddComponent<Rigidbody>().isKinematic = true;
            cat.AddComponent<MeshRenderer>();
            cat.AddComponent<AudioSource>();
            cat.AddComponent<CatSoundController>().clips = Example.Make.Blanks<AudioClip>(2);
            controller.anim = cat.AddComponent<Animator>();
            controller.safeModeAnim = cat.AddComponent<Animation>();
            controller.Cat = cat;
            // Child order matters: Feet is child 0, Coat child 1 and Face child 2, and the shop in
            // GamePanelScene finds the coat with GetChild(1).
            Cat feet = Example.Make.Add<Cat>("Feet", cat.transform);
            feet.isNeg = true;
            Example.Make.Trigger(feet.gameObject, 0.5f);
            feet.gameObject.AddComponent<Rigidbody>().isKinematic = true;
            Example.Make.Add<MeshRenderer>("Coat", cat.transform);
            Example.Make.Add<MeshRenderer>("Face", cat.transform).gameObject.AddComponent<CharacterMaterial>().mainTexture = new Texture2D();
            // Eyes sits at the scene root and reaches the cat only through its Skin field.
            Example.Make.Add<EyeOpenClose>("Eyes").Skin = cat;

            controller.kittiesAttachPoints = new System.Collections.Generic.List<GameObject>();
            controller.kittiesFinishPoints = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                // Attach points sit on the cat at x -1, 0 and 1; finish points are relative to the
                // ground, at x 2, 4 and 6 and one unit above it, so with the ground at y -100 they
                // end at y -99.
                controller.kittiesAttachPoints.Add(Example.Make.At("KittyPoint" + i, new Vector3(i - 1, -0.5f, -0.5f), cat.transform));
                controller.kittiesFinishPoints[i] = Example.Make.At("KittyFinish" + i, new Vector3(2 * i + 2, 1, -5), ground.transform);
            }
            // These four effect objects start inactive.
            controller.shieldObj = Example.Make.Object("Shield", cat.transform, false);
            controller.slowTrail = Example.Make.Object("SlowTrail", cat.transform, false);
            controller.feverEffects = Example.Make.Object("Fever", cat.transform, false);
            controller.doubleCointParticle = Example.Make.Object("DoubleCoinParticle", cat.transform, false);
            controller.shieldParticle = Assets.particle;
            controller._timer = Example.Make.Add<Animator>("Timer", controller.transform);
            controller._timerBar = Example.Make.Rect("TimerBar", controller.transform).gameObject.AddComponent<Slider>();
            // The Sounds holder collects the controller's audio sources, each with its own blank
            // clip, and also the inactive bonus-coin text that BonusScene later moves.
            Transform sounds = Example.Make.Object("Sounds").transform;
            controller.ilinishSound = Example.Make.Sound("Pin", sounds);
            controller.deathSound = Example.Make.Sound("Death", sounds);
            controller.coinCollect = Example.Make.Sound("Coin", sounds);
            controller.looseSound = Example.Make.Sound("Lose", sounds);
            controller.winSound = Example.Make.Sound("Win", sounds);
            controller.shieldAudio = Example.Make.Sound("Shield", sounds);
            controller.timesound = Example.Make.Sound("Time", sounds);
            controller.bonusCoint = Example.Make.Text("BonusCoins", sounds, "", false);

            // The rope is a root object whose arqon field points at the shared Assets.arqon
            // prefab.
            controller.line = Example.Make.Add<LineController>("Rope");
            controller.line.arqon = Assets.arqon;
            return controller;
        }

        /// <summary>The ground, tagged "Ground", with its colour cycle.</summary>
        public static GameObject Ground(float y)
        {
            GameObject ground = Example.Make.At("Ground", new Vector3(0, y, 0));
            ground.tag = "Ground";
            // A 200 by 1 by 20 trigger box at the given height: GamePanel and Bonus pass -100, the
            // tutorial -22.
            BoxCollider box = ground.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(200, 1, 20);
            ground.AddComponent<MeshRenderer>();
            ground.AddComponent<GroundMat>().speedNew = 1f;
            return ground;
        }

        /// <summary>What the win needs in every scene: the sounds from Resources and the music.</summary>
        public static void Audio()
        {
            AudioManager audio = Example.Make.Add<AudioManager>("AudioManager");
            // Each name is a Resources path registered by Assets.Make; "Sounds/Win" also serves as
            // the second background track.
            audio.ButtonSoundName = "Sounds/Button";
            audio.RewardSoundName = "Sounds/Reward";
            audio.RewardForCoinName = "Sounds/RewardForCoin";
            audio.backAudioNames = new string[] { "Sounds/Back1", "Sounds/Back2" };
            audio.backAudio2Name = "Sounds/Win";
            audio.shieldAudioName = "Sounds/Shield";
            audio.TimeAudioName = "Sounds/Time";
            Example.Make.Add<BackgroundAudioController>("BackgroundAudio");
        }
    }
}
