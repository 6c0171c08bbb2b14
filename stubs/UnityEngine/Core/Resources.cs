// Stand-in for the Unity engine, written for this project: assets that the host registered by path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object found;
            if (assets.TryGetValue(path, out found) && systemTypeInstance.IsInstanceOfType(found))
                return found;
            return null;
        }

        /// <summary>Every object of the type, inactive ones and assets included.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (GameObject go in World.objects.ToArray())
                if (!go.destroyed)
                    foreach (Component c in go.components)
                        if (c is T found)
                            list.Add(found);
            return list.ToArray();
        }
    }
}
