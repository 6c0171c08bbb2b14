using System;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Loads the game's scenes on the engine stand-in and plays them, as the start does.</summary>
    public static class Play
    {
        /// <summary>A fresh world, the level generator run, and the scene loaded.</summary>
        public static void Load(string scene)
        {
            Game.Setup();
            Host.LoadScene(scene);
        }

        public static void Seconds(float seconds)
        {
            Game.Frames((int)Math.Ceiling(seconds / Game.DeltaTime - 0.001f));
        }

        public static T Find<T>() where T : UnityEngine.Object
        {
            return UnityEngine.Object.FindObjectOfType<T>();
        }

        /// <summary>Whether an active object of that name is in the scene.</summary>
        public static bool Shown(string name)
        {
            return Host.Live<Transform>().Any(t => t.gameObject.name == name);
        }
    }
}
