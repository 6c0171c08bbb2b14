/*
 * Builds the bonus-level scene: ground at y -100, the cat rig flagged as a bonus level, audio, a
 * fresh save and a BonusLevelCreator wired to the shared prefabs from Assets. The creator's finish
 * panel starts hidden and gets the bonus-coin text borrowed from the cat rig, a Next button and a
 * double-coin offer whose button is the only entry in resumeObj.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The "Bonus" scene after a boss level: frozen rows with coins, the cat on a bonus level, the
    /// finish panel and the double-coin offer.
    /// </summary>
    public static class BonusScene
    {
        public static void Build()
        {
            GameObject ground = CatRig.Ground(-100);
            CatController cat = CatRig.Make(ground);
            cat.isBonusLvl = true;
            CatRig.Audio();
            GamePanelScene.NewSave();
            Make.Add<abADManager>("AdManager");

            BonusLevelCreator bonus = Make.Add<BonusLevelCreator>("BonusLevelCreator");
            bonus.StartPositions = GamePanelScene.StartPositions();
            bonus.Coints = Assets.bonusCoins;
            bonus.OldObj = Make.At("Top", new Vector3(0, 12.5f, 0));
            bonus.ground = ground;
            bonus.insideActor = Assets.pins;
            bonus._enemy = Assets.enemy;
            bonus.level = 5;
            bonus._catController = cat;
            bonus.finPanel = Make.Object("FinishPanel", bonus.transform, false);
            Make.Text("BonusTitle", bonus.finPanel.transform, "bonus level");
            // The bonus-coin text was made inactive under the cat rig's Sounds holder; it is moved
            // into the hidden finish panel and switched on, so it shows only when the panel does.
            cat.bonusCoint.transform.SetParent(bonus.finPanel.transform, false);
            cat.bonusCoint.gameObject.SetActive(true);
            Make.Button("Next", bonus.finPanel.transform, bonus.loadNextLvl);
            GameObject doubleCoins = Make.Button("DoubleCoins", bonus.finPanel.transform, cat.doubleCoint).gameObject;
            bonus.coinDblProgress = Make.Rect("DoubleCoinsBar", doubleCoins.transform).gameObject.AddComponent<Image>();
            bonus.resumeObj = new GameObject[] { doubleCoins };
        }
    }
}
