/*
 * Provides the small builders that every scene and asset file uses to make GameObjects in code.
 * Object is the base: it parents without changing the new object's local values and sets its
 * active state, and At, Add, Rect, Text, Button and Sound layer a position or components on top of
 * it. Trigger adds sphere triggers, Blanks fills arrays with new instances, and Blank uses
 * reflection over a component's public instance fields to fill the ones left empty.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Makes the objects that a scene file would hold: plain objects, UI pieces and blank
    /// placeholders for what the scene would give and the scripts only carry around.
    /// </summary>
    public static class Make
    {
        public static GameObject Object(string name, Transform parent = null, bool active = true)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
                go.transform.SetParent(parent, false);
            // The active state is set before Add attaches a component, so a component added with
            // active false does not run Awake until the object is switched on.
            go.SetActive(active);
            return go;
        }

        public static GameObject At(string name, Vector3 position, Transform parent = null)
        {
            GameObject go = Object(name, parent);
            // The position is local, so it is relative to the parent when one is given.
            go.transform.localPosition = position;
            return go;
        }

        public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
        {
            return Object(name, parent, active).AddComponent<T>();
        }

        public static RectTransform Rect(string name, Transform parent, bool active = true)
        {
            // Adding a RectTransform replaces the plain Transform; every rect starts 100 by 100.
            RectTransform rect = Add<RectTransform>(name, parent, active);
            rect.sizeDelta = new Vector2(100, 100);
            return rect;
        }

        public static Text Text(string name, Transform parent, string text = "", bool active = true)
        {
            Text t = Rect(name, parent, active).gameObject.AddComponent<Text>();
            t.text = text;
            return t;
        }

        public static Button Button(string name, Transform parent, UnityAction onClick, bool active = true)
        {
            GameObject go = Rect(name, parent, active).gameObject;
            go.AddComponent<Image>();
            Button button = go.AddComponent<Button>();
            // A null onClick leaves the button with no listener, which callers use for buttons
            // wired later or not at all.
            if (onClick != null)
                button.onClick.AddListener(onClick);
            return button;
        }

        public static AudioSource Sound(string name, Transform parent)
        {
            AudioSource source = Add<AudioSource>(name, parent);
            // Each source gets its own new clip.
            source.clip = new AudioClip();
            return source;
        }

        public static SphereCollider Trigger(GameObject go, float radius)
        {
            SphereCollider collider = go.AddComponent<SphereCollider>();
            collider.isTrigger = true;
            collider.radius = radius;
            return collider;
        }

        public static T[] Blanks<T>(int count) where T : new()
        {
            T[] blanks = new T[count];
            // A count of 0 returns an empty array.
            for (int i = 0; i < count; i++)
                blanks[i] = new T();
            return blanks;
        }

        /// <summary>
        /// Fills each still-empty object field of the component, but the named ones, with a new blank
        /// object of its type: art is blank, and other objects are empty children of the component's.
        /// </summary>
        public static void Blank(Component component, params string[] keep)
        {
            foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                // A field is skipped when already set, named in keep, or not of a
                // UnityEngine.Object type, so plain data fields are never touched.
                if (f.GetValue(component) != null || Array.IndexOf(keep, f.Name) >= 0 || !typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType))
                    continue;
                if (f.FieldType == typeof(GameObject))
                    f.SetValue(component, Object(f.Name, component.transform));
                else if (typeof(Component).IsAssignableFrom(f.FieldType))
                {
                    // RectTransform fields and UnityEngine.UI types get a rect child so the
                    // component sits on a RectTransform; other components get a plain child named
                    // after the field.
                    GameObject go = typeof(RectTransform).IsAssignableFrom(f.FieldType) || f.FieldType.Namespace == "UnityEngine.UI"
                        ? Rect(f.Name, component.transform).gameObject : Object(f.Name, component.transform);
                    // GetComponent comes first because the child may already carry the type, as it
                    // does for a Transform or RectTransform field; otherwise the component is
                    // added.
                    f.SetValue(component, go.GetComponent(f.FieldType) ?? go.AddComponent(f.FieldType));
                }
                else if (!f.FieldType.IsAbstract && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
                    f.SetValue(component, Activator.CreateInstance(f.FieldType));
            }
        }
    }
}
