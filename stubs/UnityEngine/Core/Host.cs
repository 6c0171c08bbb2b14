// Stand-in for the Unity engine, written for this project: the host's side, which Unity has and a
// program here must drive. It registers the scene builders and the Resources assets, makes assets,
// loads the first scene, runs frames, puts the finger down or up, presses keys, sets the screen
// size, keeps the PlayerPrefs in a file and resets the whole world between tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Registers a scene; its build index is the order of registration.</summary>
        public static void AddScene(string name, Action build)
        {
            World.sceneNames.Add(name);
            World.builders[name] = build;
        }

        public static void AddResource(string path, Object asset)
        {
            Resources.assets[path] = asset;
        }

        /// <summary>Makes an object tree an asset (a prefab): never live, it outlives scene loads.
        /// Call it while building, before the tree is awake.</summary>
        public static GameObject Asset(GameObject root)
        {
            root.isAsset = true;
            return root;
        }

        /// <summary>Runs the code with Awake and OnEnable held back until all of it is built, as for a scene.</summary>
        public static void Build(Action build)
        {
            World.Hold();
            try
            {
                build();
            }
            finally
            {
                World.Release();
            }
            World.RefreshAll();
        }

        public static void LoadFirstScene()
        {
            World.LoadNow(World.sceneNames[0]);
        }

        /// <summary>Loads a scene at once, as if it had been loaded at the end of the last frame.</summary>
        public static void LoadScene(string name)
        {
            World.LoadNow(name);
        }

        public static string scene
        {
            get { return World.sceneName; }
        }

        public static void Frame(float deltaTime)
        {
            World.Frame(deltaTime);
        }

        /// <summary>The finger (mouse button 0) down or up from the next frame on.</summary>
        public static void Finger(bool down)
        {
            Input.finger = down;
        }

        /// <summary>The key is pressed and released in the next frame.</summary>
        public static void Key(KeyCode key)
        {
            Input.keyThisFrame = key;
        }

        /// <summary>Keeps the PlayerPrefs in the file between launches: read now where it exists, and
        /// written by PlayerPrefs.Save, which the host calls once more when the game closes.</summary>
        public static void KeepPrefs(string file)
        {
            PlayerPrefs.file = file;
            PlayerPrefs.Load();
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>The active components of the type in the scene, in the order they were made.</summary>
        public static List<T> Live<T>()
        {
            return new List<T>(World.Live<T>());
        }

        /// <summary>What the scripts threw; the engine, like Unity, logs it and goes on.</summary>
        public static List<Exception> errors
        {
            get { return World.errors; }
        }

        public static void Reset()
        {
            World.Clear();
            Resources.assets.Clear();
            PlayerPrefs.DeleteAll();
            Input.finger = Input.fingerBefore = false;
            Input.keyThisFrame = KeyCode.None;
            AudioListener.pause = false;
            Polymer.PolyBaseApi.Reset();
            SetScreen(1080, 1920);
        }
    }
}
