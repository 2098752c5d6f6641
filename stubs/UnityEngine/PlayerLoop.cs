// Stand-in for Unity's player loop (not Unity): opens scenes that the host builds in code and runs
// their scripts on a fixed clock, with no renderer. Its public members are the host's own calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>Game time of one frame, and of one fixed step: the clock never follows the wall clock.</summary>
        public const float FrameTime = 0.02f;

        /// <summary>A coroutine, or an Invoke when invoke holds the method's name.</summary>
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string invoke;
            public double due;
        }

        static readonly Dictionary<string, Action> builds = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string sceneName, nextScene;
        internal static bool building;
        static long frame;
        static double time => frame * (double)FrameTime;

        public static void AddScene(string name, Action build) => builds[name] = build;

        /// <summary>Replaces the open scene's objects with a fresh build of the named scene, wakes and starts them.</summary>
        public static void Open(string name)
        {
            foreach (var o in objects.SelectMany(o => o.components.Append<Object>(o))) o.destroyed = true;
            objects.Clear();
            routines.Clear();
            sceneName = name;
            nextScene = null;
            building = true;
            try { builds[name](); }
            finally { building = false; }
            foreach (var o in objects.ToArray()) o.Wake();
            StartScripts();
        }

        /// <summary>Takes an object and its children out of the scene, so that its scripts never run.</summary>
        public static void Prefab(GameObject prefab)
        {
            prefab.inScene = false;
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform) Prefab(child.gameObject);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            frame++;
            StartScripts();
            foreach (var script in Scripts()) Send(script, "FixedUpdate");
            foreach (var script in Scripts()) Send(script, "Update");
            foreach (var routine in routines.ToArray())
                if (time >= routine.due && routines.Contains(routine)) Step(routine);
            if (nextScene != null) Open(nextScene);
        }

        // Start, before a script's first Update: a Start that returns IEnumerator runs as a coroutine.
        static void StartScripts()
        {
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                if (Send(script, "Start") is IEnumerator routine) Start(script, routine, null);
            }
        }

        // The scripts that play now, on active objects of the open scene.
        static IEnumerable<MonoBehaviour> Scripts() =>
            objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray()
                .Where(s => !s.destroyed && s.enabled && s.gameObject.activeInHierarchy);

        internal static void Start(MonoBehaviour owner, IEnumerator body, string invoke)
        {
            var routine = new Routine { owner = owner, body = body, invoke = invoke };
            routines.Add(routine);
            Step(routine);
        }

        // Runs up to the next yield: WaitForSeconds waits for game time, anything else for a frame.
        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext()) routines.Remove(routine);
            else routine.due = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds - 1e-4 : FrameTime / 2);
        }

        // Coroutines stop with their object; Invokes go on.
        internal static void StopInactive() => routines.RemoveAll(r => r.invoke == null && !r.owner.gameObject.activeInHierarchy);

        internal static void Cancel(MonoBehaviour owner, string invoke) => routines.RemoveAll(r => r.owner == owner && r.invoke == invoke);

        /// <summary>Calls a script's method of no arguments by its name, private or public, if it has one.</summary>
        internal static object Send(MonoBehaviour script, string name)
        {
            var key = (script.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
