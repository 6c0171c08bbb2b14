// Stand-in for the Unity engine, written for this project: the one world of live objects, the
// frame loop (starts, fixed updates, triggers, updates, coroutines, end of frame), destroys and
// scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<string> sceneNames = new List<string>();
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        internal static readonly List<Exception> errors = new List<Exception>();
        internal static string pendingScene, sceneName;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
        static int held;
        static double clock;
        const float Epsilon = 0.001f;

        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                errors.Add(inner);
                Console.Error.WriteLine(inner);
            }
        }

        /// <summary>While held, objects get no Awake or OnEnable: a scene or a copy is being built.</summary>
        internal static void Hold()
        {
            held++;
        }

        internal static void Release()
        {
            held--;
        }

        internal static void RefreshAll()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null)
                    Refresh(go);
        }

        /// <summary>Brings the lifecycle of an object and its children in line with their state.</summary>
        internal static void Refresh(GameObject go)
        {
            if (held > 0 || go.destroyed)
                return;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed)
                    continue;
                bool on = go.live && go.activeInHierarchy;
                if (on && !mb.awoken)
                {
                    mb.awoken = true;
                    mb.Send("Awake");
                }
                on = go.live && go.activeInHierarchy && !mb.destroyed;
                if (on && mb.enabled && !mb.onEnabled)
                {
                    mb.onEnabled = true;
                    mb.Send("OnEnable");
                }
                else if (!(on && mb.enabled) && mb.onEnabled)
                {
                    mb.onEnabled = false;
                    mb.Send("OnDisable");
                }
                if (!on)
                    StopCoroutines(mb);
            }
            foreach (Transform child in go.transform.children.ToArray())
                Refresh(child.gameObject);
        }

        internal static IEnumerable<T> Live<T>()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.live && go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is T found && !c.destroyed)
                            yield return found;
        }

        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (MonoBehaviour mb in Live<MonoBehaviour>())
                if (mb.onEnabled)
                    list.Add(mb);
            return list;
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.onEnabled && mb.gameObject.activeInHierarchy;
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in Running())
                    if (!mb.started && Runs(mb))
                    {
                        mb.started = true;
                        any = true;
                        mb.Send("Start");
                    }
                if (!any)
                    return;
            }
        }

        internal static void Frame(float deltaTime)
        {
            clock += deltaTime;
            Time.deltaTime = deltaTime;
            Time.time = (float)clock;
            Time.frameCount++;
            RunStarts();
            // FixedUpdate runs exactly once per frame with the frame's deltaTime, unlike Unity,
            // which runs it at a fixed timestep and so zero or several times in one frame.
            foreach (MonoBehaviour mb in Running())
                if (mb.started && Runs(mb))
                    mb.Send("FixedUpdate");
            Triggers();
            RunStarts();
            // After Update no LateUpdate is sent, though Unity calls LateUpdate on every running
            // script once all Updates are done.
            foreach (MonoBehaviour mb in Running())
                if (mb.started && Runs(mb))
                    mb.Send("Update");
            RunCoroutines(false);
            RunCoroutines(true);
            EndOfFrame();
            Input.fingerBefore = Input.finger;
            Input.keyThisFrame = KeyCode.None;
        }

        static void EndOfFrame()
        {
            foreach (KeyValuePair<Object, float> d in destroys.ToArray())
                if (Time.time >= d.Value - Epsilon)
                {
                    destroys.Remove(d);
                    DestroyNow(d.Key);
                }
            foreach (AsyncOperation op in loading.ToArray())
            {
                op.progress = Math.Min(0.9f, op.progress + 0.3f);
                if (--op.framesLeft <= 0)
                {
                    loading.Remove(op);
                    op.progress = 1f;
                    op.isDone = true;
                    pendingScene = op.scene;
                }
            }
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadNow(scene);
            }
        }

        internal static void LoadNow(string scene)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.live && !go.destroyed && go.transform.parent == null && !go.dontDestroy)
                    DestroyNow(go);
            sceneName = scene;
            Hold();
            try
            {
                builders[scene]();
            }
            finally
            {
                Release();
            }
            RefreshAll();
        }

        internal static void ScheduleDestroy(Object obj, float at)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, at));
        }

        /// <summary>
        /// Destroying here sends only OnDisable, through Disable; Unity also calls OnDestroy on
        /// each script of the destroyed object that had been awoken.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                if (go.transform.parent != null)
                    go.transform.parent.children.Remove(go.transform);
                Kill(go);
            }
            else if (obj is Component c && !(obj is Transform))
            {
                c.gameObject.components.Remove(c);
                Disable(c);
                c.destroyed = true;
            }
            else
                obj.destroyed = true;
        }

        static void Disable(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null)
                return;
            if (mb.onEnabled)
            {
                mb.onEnabled = false;
                mb.Send("OnDisable");
            }
            StopCoroutines(mb);
        }

        static void Kill(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                Disable(c);
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children.ToArray())
                Kill(child.gameObject);
            go.destroyed = true;
            objects.Remove(go);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { routine = routine, owner = owner };
            Step(co);
            if (!co.done)
                coroutines.Add(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (co.owner == (object)owner)
                {
                    co.done = true;
                    coroutines.Remove(co);
                }
        }

        static void Step(Coroutine co)
        {
            bool more = false;
            Guard(() => more = co.routine.MoveNext());
            if (!more)
            {
                co.done = true;
                return;
            }
            co.waitingOn = co.routine.Current;
            if (co.waitingOn is WaitForSeconds wait)
                co.resumeAt = Time.time + wait.seconds;
            co.resumeFrame = Time.frameCount + 1;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done)
                    continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    co.done = true;
                    coroutines.Remove(co);
                    continue;
                }
                bool ready;
                // Only WaitForEndOfFrame and WaitForSeconds are recognised; any other yielded
                // value, including a Coroutine, an IEnumerator or an AsyncOperation, resumes on
                // the next frame, while Unity waits for such a value to finish first.
                if (co.waitingOn is WaitForEndOfFrame)
                    ready = endOfFrame;
                else if (co.waitingOn is WaitForSeconds)
                    ready = !endOfFrame && Time.time >= co.resumeAt - Epsilon;
                else
                    ready = !endOfFrame && Time.frameCount >= co.resumeFrame;
                if (!ready)
                    continue;
                Step(co);
                if (co.done)
                    coroutines.Remove(co);
            }
        }

        static void Triggers()
        {
            List<Collider> colliders = new List<Collider>();
            List<Rigidbody> bodies = new List<Rigidbody>();
            foreach (Collider c in Live<Collider>())
                if (c.enabled)
                {
                    colliders.Add(c);
                    bodies.Add(c.attachedRigidbody);
                }
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!a.isTrigger && !b.isTrigger)
                        continue;
                    if (bodies[i] == null && bodies[j] == null || bodies[i] == bodies[j])
                        continue;
                    if (a.Overlaps(b))
                        now.Add(a.id < b.id ? (a, b) : (b, a));
                }
            foreach ((Collider, Collider) pair in overlaps)
                if (!now.Contains(pair) && pair.Item1 && pair.Item2 && pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy)
                    Tell(pair, "OnTriggerExit");
            HashSet<(Collider, Collider)> before = overlaps;
            overlaps = now;
            // Only enter and exit messages are ever sent; Unity also sends OnTriggerStay on every
            // physics step while a pair keeps overlapping.
            foreach ((Collider, Collider) pair in now)
                if (!before.Contains(pair))
                    Tell(pair, "OnTriggerEnter");
        }

        static void Tell((Collider, Collider) pair, string message)
        {
            SendTo(pair.Item1.gameObject, message, pair.Item2);
            SendTo(pair.Item2.gameObject, message, pair.Item1);
        }

        static void SendTo(GameObject go, string message, Collider other)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
                    mb.Send(message, other);
        }

        /// <summary>Destroys everything, assets and kept objects included, and forgets the scenes.</summary>
        internal static void Clear()
        {
            foreach (GameObject go in objects.ToArray())
                Kill(go);
            objects.Clear();
            sceneNames.Clear();
            builders.Clear();
            loading.Clear();
            errors.Clear();
            coroutines.Clear();
            destroys.Clear();
            overlaps.Clear();
            pendingScene = sceneName = null;
            held = 0;
            clock = 0;
            Time.time = Time.deltaTime = 0f;
            Time.frameCount = 0;
        }
    }
}
