/*
 * Runs the game without an editor or a device, through the static Host. Setup clears the host,
 * builds the assets, lets the level generator run for one frame and registers the four scenes,
 * which Host.LoadFirstScene then depends on. Run reads commands line by line and turns each one
 * into frames, finger or key input, a button click or a text dump of the screen from Show.
 * Everything acts on one shared world, so Setup has to come before any scene is loaded.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Does the engine's part for the game: makes the assets, runs the level generator as the editor
    /// did, registers the scenes, and plays frames and input read as commands.
    /// </summary>
    public static class Game
    {
        /// <summary>
        /// Length of one frame in seconds, so the command "frames 30" passes one second of the
        /// deltaTime that Host.Frame is given.
        /// </summary>
        public const float DeltaTime = 1f / 30f;

        public static void Setup()
        {
            // Resetting first means Setup starts from an empty world, with no Resources assets, no
            // PlayerPrefs, no input held and a fresh ad stub.
            Host.Reset();
            Host.Build(Assets.Make);
            Generate();
            // A frame with a deltaTime of 0 lets the generator added by Generate start before any
            // scene is registered or loaded.
            Host.Frame(0f);
            // The order of registration is the build index: Loader is 0, GamePanel 1, Tutorial 2
            // and Bonus 3, and Loader is the one that LoadFirstScene opens.
            Host.AddScene("Loader", LoaderScene.Build);
            Host.AddScene("GamePanel", GamePanelScene.Build);
            Host.AddScene("Tutorial", TutorialScene.Build);
            Host.AddScene("Bonus", BonusScene.Build);
        }

        /// <summary>The level generator over the Levels asset, as the editor ran it; it starts with the next frame.</summary>
        public static void Generate()
        {
            Host.Build(() =>
            {
                // Inside Host.Build the generator's Awake and OnEnable are held back until all
                // four fields below are set.
                CreateRandLvl generator = Make.Add<CreateRandLvl>("LevelGenerator");
                generator._level = Assets.levels;
                generator.pinsPrefabs = Assets.pins;
                generator.propsPrefabs = Assets.props;
            });
        }

        public static void Frames(int count)
        {
            // A count of zero or less runs no frame.
            for (int i = 0; i < count; i++)
                Host.Frame(DeltaTime);
        }

        /// <summary>Clicks the active button of that name; false where there is none.</summary>
        public static bool Click(string name)
        {
            // Host.Live lists only active components, in the order they were made, so the first
            // matching button made is the one clicked, and one that is inactive or not
            // interactable is never clicked.
            Button button = Host.Live<Button>().FirstOrDefault(b => b.gameObject.name == name && b.interactable);
            if (button == null)
                return false;
            button.onClick.Invoke();
            return true;
        }

        public static void Run(TextReader input, TextWriter output)
        {
            string line;
            // A null line means the input has ended, and that ends the loop.
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                // The split happens only at the first space, so "click Play Again" gives the
                // command click and the argument "Play Again"; with no space the argument is
                // empty.
                string[] words = line.Split(' ', 2);
                string argument = words.Length > 1 ? words[1].Trim() : "";
                // Command words must match exactly, including case, and any other word is written
                // back as unknown.
                switch (words[0])
                {
                    case "frames":
                        // int.Parse throws when the argument is not a number, including an empty
                        // one, and the exception leaves Run.
                        Frames(int.Parse(argument));
                        break;
                    case "press":
                        // Only the finger state changes here. It takes effect from the next frame,
                        // so frames must follow before the game sees it.
                        Host.Finger(true);
                        break;
                    case "release":
                        Host.Finger(false);
                        break;
                    case "click":
                        if (!Click(argument))
                            output.WriteLine("no active button " + argument);
                        break;
                    case "key":
                        // The key name is parsed without regard to case, so "key escape" gives
                        // KeyCode.Escape. A key lasts only one frame, so that frame is run here at
                        // once.
                        Host.Key(Enum.Parse<KeyCode>(argument, true));
                        Frames(1);
                        break;
                    case "show":
                        Show(output);
                        break;
                    default:
                        output.WriteLine("unknown command: " + line);
                        break;
                }
            }
        }

        /// <summary>The screen as text: the scene, the active texts and buttons, and the cat.</summary>
        public static void Show(TextWriter output)
        {
            output.WriteLine("scene " + Host.scene + " at " + Time.time.ToString("0.00") + " s");
            foreach (Text text in Host.Live<Text>())
                output.WriteLine("  " + text.gameObject.name + ": " + text.text);
            output.WriteLine("  buttons: " + string.Join(", ", Host.Live<Button>().Select(b => b.gameObject.name)));
            CatController cat = UnityEngine.Object.FindObjectOfType<CatController>();
            // The cat line is left out until a CatController exists and its Kitties list is set.
            // Won is checked first, so a cat that has won shows as won whatever isCatAlive holds.
            if (cat != null && cat.Kitties != null)
                output.WriteLine("  cat at " + cat.Cat.transform.position + ", " + (cat.Win ? "won" : cat.isCatAlive ? "alive" : "dead")
                    + ", kittens " + cat.Kitties.Count + ", coins " + cat.coints + ", score " + cat.score);
        }
    }
}
