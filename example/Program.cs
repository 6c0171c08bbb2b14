using System;
using UnityEngine;

namespace Example
{
    /// <summary>The game's start: the engine's part, then scene 0, then the commands on standard input.</summary>
    public static class Program
    {
        public static void Main()
        {
            Game.Setup();
            Host.LoadFirstScene();
            Game.Run(Console.In, Console.Out);
        }
    }
}
