/*
 * Builds the tutorial scene: ground at y -22, the cat rig flagged as a tutorial, audio, and a
 * tutorialController whose step panels are hidden texts on its own object. Only the touch panel
 * holds a button, StartTap, and a separate SkipTutorial button stays visible. Below the rope top
 * it places three pins, a coin and a kitten at fixed world spots between y 5 and y -12.5, all
 * above the ground.
 */
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The "Tutorial" scene: the step panels and a short layout of pins, a coin and a kitten above
    /// the ground, on which the steps can be played.
    /// </summary>
    public static class TutorialScene
    {
        public static void Build()
        {
            GameObject ground = CatRig.Ground(-22);
            CatController cat = CatRig.Make(ground);
            cat.isTutorial = true;
            CatRig.Audio();

            tutorialController tutorial = Make.Add<tutorialController>("TutorialController");
            tutorial._catController = cat;
            // The controller's own object serves as the canvas for every panel.
            Transform canvas = tutorial.transform;
            tutorial.touch_Panel = Make.Object("TouchPanel", canvas, false);
            Make.Button("StartTap", tutorial.touch_Panel.transform, tutorial.StartTap);
            tutorial.hold_Panel = Make.Text("HoldPanel", canvas, "hold to drop", false).gameObject;
            tutorial.release_Panel = Make.Text("ReleasePanel", canvas, "release to stop", false).gameObject;
            tutorial.coint_Panel = Make.Text("CoinPanel", canvas, "take the coin", false).gameObject;
            tutorial.kitty_Panle1 = Make.Text("KittyPanel1", canvas, "save the kittens", false).gameObject;
            tutorial.kitty_Panle2 = Make.Text("KittyPanel2", canvas, "carry them down", false).gameObject;
            tutorial.kitty_Panle3 = Make.Text("KittyPanel3", canvas, "land with them", false).gameObject;
            tutorial.fin_Game = Make.Text("FinishPanel", canvas, "well done", false).gameObject;
            tutorial.louse_Panel = Make.Text("LosePanel", canvas, "tap to try again", false).gameObject;
            Make.Button("SkipTutorial", canvas, tutorial.SkipTutorial);

            // These pins are built here rather than taken from the Assets pin prefab, with a wider
            // trigger of radius 1.5.
            foreach (Vector3 position in new Vector3[] { new Vector3(0.5f, 5f, 0), new Vector3(-6.5f, -4.5f, 0), new Vector3(-12.5f, -12.5f, 0) })
                Pin(position);
            Coin coin = Make.Add<Coin>("Coin");
            // The coin has no parent, so this sets its world position.
            coin.transform.position = new Vector3(-3f, -2f, 0);
            coin.particle = Assets.particle;
            GameObject kitten = Make.At("Kitten", new Vector3(-5.5f, -8.5f, 0));
            kitten.AddComponent<Kitten>();
            Make.Trigger(kitten, 1.5f);
        }

        static void Pin(Vector3 position)
        {
            GameObject pin = Make.At("Pin", position);
            pin.AddComponent<Pins>();
            pin.AddComponent<MeshRenderer>();
            Make.Trigger(pin, 1.5f);
        }
    }
}
