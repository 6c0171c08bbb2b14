// Stand-in for the Unity engine, written for this project: a scene object holding components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset, dontDestroy;
        bool active = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            World.objects.Add(this);
        }

        public Transform transform { get; internal set; }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>An object is live when it is in the scene: not destroyed and not part of an asset.</summary>
        internal bool live
        {
            get { return !destroyed && !transform.root.gameObject.isAsset; }
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            World.Refresh(this);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            if (c is Transform t)
            {
                if (transform != null)
                {
                    t.TakeOver(transform);
                    transform.destroyed = true;
                    components[0] = t;
                }
                else
                    components.Insert(0, t);
                transform = t;
            }
            else
                components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = Attach((Component)Activator.CreateInstance(type));
            World.Refresh(this);
            return c;
        }

        public T GetComponent<T>()
        {
            if (!typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsInterface)
                throw new ArgumentException(typeof(T).Name + " is not a component type, so GetComponent cannot look for it.");
            foreach (Component c in components)
                if (c is T found && !c.destroyed)
                    return found;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed)
                    return c;
            return null;
        }

        public T GetComponentInParent<T>()
        {
            // This walk does not skip inactive objects, while Unity's GetComponentInParent by
            // default returns only components on active GameObjects.
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>();
            Collect(this, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> list)
        {
            if (!go.activeInHierarchy)
                return;
            foreach (Component c in go.components)
                if (c is T found && !c.destroyed)
                    list.Add(found);
            foreach (Transform child in go.transform.children)
                Collect(child.gameObject, list);
        }
    }
}
