// Stand-in for the Unity engine, written for this project: Instantiate's copy of an object tree,
// done as Unity's serialization does it. References to objects inside the copied tree point at the
// copies, references outside stay, [Serializable] class values are copied and not shared, and
// what the engine would not serialize keeps the fresh object's own value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static T Instantiate<T>(T original, Transform parent, bool hasParent, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            if (source == null)
            {
                Object plain = (Object)Activator.CreateInstance(original.GetType());
                CopyFields(original, plain, map);
                plain.name = original.name + "(Clone)";
                return (T)plain;
            }
            GameObject copy;
            World.Hold();
            try
            {
                copy = CopyTree(source, map);
                copy.name = source.name + "(Clone)";
                foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
                    if (pair.Key is Component c)
                    {
                        CopyFields(c, pair.Value, map);
                        if (c is Behaviour b)
                            ((Behaviour)pair.Value).enabled = b.enabled;
                    }
                Transform t = copy.transform;
                if (hasParent)
                    t.SetParent(parent, false);
                if (position.HasValue)
                {
                    t.position = position.Value;
                    t.rotation = rotation.Value;
                }
                else if (!hasParent)
                {
                    t.position = source.transform.position;
                    t.rotation = source.transform.rotation;
                }
            }
            finally
            {
                World.Release();
            }
            World.Refresh(copy);
            return original is GameObject ? (T)(Object)copy : (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(source.name);
            map[source] = go;
            go.tag = source.tag;
            go.SetActive(source.activeSelf);
            foreach (Component c in source.components)
            {
                if (c.destroyed)
                    continue;
                Component copy;
                if (c is Transform t)
                {
                    Transform nt = t.GetType() == typeof(Transform) ? go.transform : (Transform)go.Attach((Component)Activator.CreateInstance(t.GetType()));
                    nt.localPosition = t.localPosition;
                    nt.localRotation = t.localRotation;
                    nt.localScale = t.localScale;
                    copy = nt;
                }
                else
                    copy = go.Attach((Component)Activator.CreateInstance(c.GetType()));
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static bool IsEngineBase(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(object);
        }

        static bool Serialized(FieldInfo f, bool engineType)
        {
            if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsStatic || f.IsLiteral)
                return false;
            if (!engineType && !f.IsPublic && !f.IsDefined(typeof(SerializeField)))
                return false;
            return SerializableType(f.FieldType);
        }

        static bool SerializableType(Type t)
        {
            // Every struct passes this check, while Unity serializes a custom struct only when it
            // is marked [Serializable]; arrays and lists whose elements are themselves arrays or
            // lists pass too, though Unity does not serialize such nested containers.
            if (t.IsPrimitive || t.IsEnum || t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
                return true;
            if (t.IsArray)
                return SerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return SerializableType(t.GetGenericArguments()[0]);
            return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); !IsEngineBase(t); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(Fields))
                    if (Serialized(f, engineType))
                        f.SetValue(to, Fix(f.GetValue(from), map, 0));
            }
        }

        static object Fix(object value, Dictionary<object, object> map, int depth)
        {
            if (value == null)
                return null;
            if (value is Object o)
            {
                object copy;
                return map.TryGetValue(o, out copy) ? copy : o;
            }
            Type t = value.GetType();
            // A struct is returned as it is, so any reference held inside it is shared with the
            // original and never redirected to a cloned object, unlike Unity's copy of a
            // serializable struct.
            if (t.IsValueType || value is string)
                return value;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(Fix(array.GetValue(i), map, depth), i);
                return copy;
            }
            if (value is IList list)
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in list)
                    copy.Add(Fix(item, map, depth));
                return copy;
            }
            if (depth > 10)
                return null;
            object fresh = t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
                foreach (FieldInfo f in b.GetFields(Fields))
                    if (Serialized(f, false))
                        f.SetValue(fresh, Fix(f.GetValue(value), map, depth + 1));
            return fresh;
        }
    }
}
