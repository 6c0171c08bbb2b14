/*
 * Builds every shared prefab once, in Make, and keeps each in a static field, so Make must run
 * before any scene builder reads these fields or they stay null. Each prefab starts as a named
 * GameObject passed through Host.Asset by Prefab, then gets its components and children from the
 * Make helpers. The sounds, bosses and roofs are also registered with Host.AddResource under
 * "Sounds/", "Bosses/" and "Roofs/" paths, and the sound paths must match the names CatRig.Audio
 * hands to the AudioManager.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The project's assets, made once: the Levels and Customize assets, the prefabs that the scenes
    /// and the level data point at, and what the scripts load from Resources. Art is blank.
    /// </summary>
    public static class Assets
    {
        /// <summary>
        /// Skins sizes the shop's elements, the rope textures and the save's isSold array; Roofs is
        /// both the count given to the wall and the number of "Roofs/" resources registered.
        /// </summary>
        public const int Skins = 5, Roofs = 3;
        public static Levels levels;
        public static Customize customize;
        public static GameObject[] pins, props;
        public static GameObject kitten, bonusCoins, particle, blankAsset;
        public static Enemy enemy;
        public static Arqon arqon;
        public static BossHealthBar[] bosses;

        public static void Make()
        {
            levels = ScriptableObject.CreateInstance<Levels>();
            customize = ScriptableObject.CreateInstance<Customize>();
            customize.elements = new CustomizeElements[Skins];
            for (int i = 0; i < Skins; i++)
                customize.elements[i] = new CustomizeElements { elementTexture = new Texture2D(), isStar = i >= 3, price = i == 0 ? 0 : i < 3 ? 50 * i : 10 * (i - 2) };

            particle = Prefab("Particle");
            blankAsset = Prefab("Blank");
            // The order is fixed: index 1 gets the coin and indexes 2 and 3 the bonuses below, so
            // reordering this array moves those children onto other pins.
            pins = new GameObject[] { Pin("Pin"), Pin("CoinPin"), Pin("SlowTimePin"), Pin("ShieldPin") };
            Coin coin = Example.Make.Add<Coin>("Coin", pins[1].transform);
            coin.transform.localPosition = new Vector3(0, -1.5f, 0);
            coin.particle = particle;
            Bonus(pins[2], BonusType.slowTime);
            Bonus(pins[3], BonusType.shield);

            // Props hold the saw, tagged "Statick", and a group of three "Dynamic" boxes at local
            // x -1, 0 and 1.
            GameObject hazard = Prefab("Saw");
            hazard.tag = "Statick";
            Example.Make.Trigger(hazard, 1f);
            GameObject boxes = Prefab("Boxes");
            for (int i = 0; i < 3; i++)
            {
                GameObject box = Example.Make.At("Box", new Vector3(i - 1, 0, 0), boxes.transform);
                box.tag = "Dynamic";
                box.AddComponent<BoxCollider>().isTrigger = true;
                box.AddComponent<Rigidbody>().isKinematic = true;
                box.AddComponent<MeshRenderer>();
                box.AddComponent<DynamicObj>();
            }
            props = new GameObject[] { hazard, boxes };

            kitten = Prefab("Kitten");
            kitten.AddComponent<Kitten>();
            Example.Make.Trigger(kitten, 1f);

            bonusCoins = Prefab("BonusCoins");
            // Five bonus coins in a row at local y -5 and x = 2i - 4, so -4, -2, 0, 2 and 4, each
            // flagged isBonus and given its own trigger.
            for (int i = 0; i < 5; i++)
            {
                Coin c = Example.Make.Add<Coin>("BonusCoin", bonusCoins.transform);
                c.transform.localPosition = new Vector3(2 * i - 4, -5, 0);
                c.isBonus = true;
                c.particle = particle;
                Example.Make.Trigger(c.gameObject, 1f);
            }

            enemy = Prefab("Enemy").AddComponent<Enemy>();
            enemy.enemy = new EnemyType();
            // The line holder is made with active false, so it and its two end markers start
            // hidden under the enemy.
            enemy.lineGO = Example.Make.Object("Line", enemy.transform, false);
            enemy.lineStart = Example.Make.Object("LineStart", enemy.lineGO.transform);
            enemy.LineEnd = Example.Make.Object("LineEnd", enemy.lineGO.transform);

            arqon = Prefab("Arqon").AddComponent<Arqon>();
            arqon.start = Example.Make.Object("Start", arqon.transform);
            arqon.end = Example.Make.Object("End", arqon.transform);
            arqon.arqon = Example.Make.Add<MeshRenderer>("Rope", arqon.transform);
            // One blank rope texture per skin.
            arqon.textures = Example.Make.Blanks<Texture2D>(Skins);

            foreach (string sound in new string[] { "Button", "Reward", "RewardForCoin", "Back1", "Back2", "Win", "Shield", "Time" })
                Host.AddResource("Sounds/" + sound, Prefab(sound).AddComponent<AudioSource>().gameObject);
            // Fifteen bosses, one per index, each built and registered by Boss.
            bosses = new BossHealthBar[15];
            for (int i = 0; i < bosses.Length; i++)
                bosses[i] = Boss(i);
            for (int i = 0; i < Roofs; i++)
                Host.AddResource("Roofs/" + i, Prefab("Roof" + i));
        }

        /// <summary>The boss of boss level N (levels 10, 20, ...) with 3 + N / 5 health and its icons.</summary>
        static BossHealthBar Boss(int n)
        {
            // Health rises by one every five indexes through integer division: n 0 to 4 gives 3, n
            // 7 gives 4, n 14 gives 5; one Image icon is made per point of health.
            BossHealthBar boss = Prefab("Boss" + n).AddComponent<BossHealthBar>();
            boss.health = 3 + n / 5;
            boss._healthIcons = new Image[boss.health];
            for (int i = 0; i < boss.health; i++)
                boss._healthIcons[i] = Example.Make.Rect("HealthIcon", boss.transform).gameObject.AddComponent<Image>();
            Host.AddResource("Bosses/" + n, boss.gameObject);
            return boss;
        }

        static GameObject Prefab(string name)
        {
            // Every prefab goes through Host.Asset, and the object that call returns is what
            // callers keep.
            return Host.Asset(new GameObject(name));
        }

        static GameObject Pin(string name)
        {
            // All four pins share a Pins component, a MeshRenderer and a trigger of radius 1.
            GameObject pin = Prefab(name);
            pin.AddComponent<Pins>();
            pin.AddComponent<MeshRenderer>();
            Example.Make.Trigger(pin, 1f);
            return pin;
        }

        static void Bonus(GameObject pin, BonusType type)
        {
            // The bonus child is named after the enum value, slowTime or shield, and both of its
            // look objects start inactive.
            Bonuses bonus = Example.Make.Add<Bonuses>(type.ToString(), pin.transform);
            bonus._bonus = type;
            bonus._shield = Example.Make.Object("ShieldLook", bonus.transform, false);
            bonus.time = Example.Make.Object("TimeLook", bonus.transform, false);
            Example.Make.Trigger(bonus.gameObject, 1f);
        }
    }
}
