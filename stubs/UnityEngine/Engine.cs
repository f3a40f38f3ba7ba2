// Stand-in for the Unity engine's player loop (not Unity's code): the loaded scene's objects, the
// frame with its messages, coroutines and timers, and scene loads. The console host in example/
// drives it with Load, Frame and Press.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Every object of the loaded scene, in the order made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>Set by Application.Quit; the host then ends.</summary>
        public static bool quit;
        internal static int? pending;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(double due, Action act)> timers = new List<(double, Action)>();
        static double clock;
        static int frame;

        /// <summary>The key goes down; Input.GetKeyDown sees it in the next frame.</summary>
        public static void Press(KeyCode key) => keys.Add(key);

        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            foreach (var b in Behaviours())
                if (b && !b.awake && b.gameObject.activeInHierarchy)
                {
                    b.awake = true;
                    b.Send("Awake");
                    if (b.enabled && b.gameObject.activeInHierarchy) b.Send("OnEnable");
                }
            foreach (var b in Behaviours())
                if (Live(b) && !b.started)
                {
                    b.started = true;
                    b.Send("Start");
                }
            foreach (var b in Behaviours()) if (Live(b) && b.started) b.Send("Update");
            foreach (var r in routines.ToArray())
                if (!r.owner || !r.owner.gameObject.activeInHierarchy || (r.Due && !r.Step())) routines.Remove(r);
            foreach (var t in timers.ToArray())
                if (clock >= t.due)
                {
                    timers.Remove(t);
                    t.act();
                }
            foreach (var b in Behaviours()) if (Live(b) && b.started) b.Send("LateUpdate");
            keys.Clear();
            if (pending is int next)
            {
                pending = null;
                Load(next);
            }
        }

        /// <summary>Unloads the scene (OnDisable on what is enabled) and builds scene index.</summary>
        public static void Load(int index)
        {
            if (!SceneManager.builders.TryGetValue(index, out var build))
            {
                Debug.LogError("Scene " + index + " couldn't be loaded: it is not in the build");
                return;
            }
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null) Destroy(go);
            routines.Clear();
            timers.Clear();
            Application.loadedLevel = index;
            build();
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (routine.Step()) routines.Add(routine);
        }

        internal static void After(float seconds, Action act) => timers.Add((clock + seconds, act));

        /// <summary>OnEnable or OnDisable on the awake, enabled behaviours of go and its active children.</summary>
        internal static void Switch(GameObject go, bool on)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
                if (b.awake && b.enabled) b.Send(on ? "OnEnable" : "OnDisable");
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Switch(child.gameObject, on);
        }

        internal static void Destroy(Object obj)
        {
            if (!(obj is GameObject go) || !go) return;
            if (go.activeInHierarchy) Switch(go, false);
            go.transform.parent = null;
            Drop(go);
        }

        static void Drop(GameObject go)
        {
            objects.Remove(go);
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            foreach (var child in go.transform.children) Drop(child.gameObject);
        }

        static MonoBehaviour[] Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();

        static bool Live(MonoBehaviour b) => b && b.awake && b.enabled && b.gameObject.activeInHierarchy;

        sealed class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            double until;
            int frame;

            internal bool Due => Engine.frame > frame && clock >= until;

            /// <summary>Runs to the next yield; false once the routine has ended.</summary>
            internal bool Step()
            {
                try
                {
                    if (!body.MoveNext()) return false;
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    return false;
                }
                frame = Engine.frame;
                until = clock + (body.Current is WaitForSeconds wait ? wait.seconds : 0);
                return true;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The build's scenes: the host registers a builder for each index.</summary>
        public static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
    }
}
