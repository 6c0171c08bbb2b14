using System;
using UnityEngine;

namespace Example
{
    /// <summary>The game's start: the engine's part, then scene 0, then the commands on standard input.
    /// A file named as the first argument keeps the PlayerPrefs between starts.</summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Game.Setup();
            if (args.Length > 0)
                Host.KeepPrefs(args[0]);
            Host.LoadFirstScene();
            Game.Run(Console.In, Console.Out);
            // The input's end closes the game, and Unity writes the PlayerPrefs then.
            PlayerPrefs.Save();
        }
    }
}
