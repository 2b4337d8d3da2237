// Stand-in for the Unity engine: the host's side, which loads scenes and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due;
            public float repeat;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal static int frame;
        internal static int loadedLevel;
        internal static KeyCode? key;
        static List<(string name, Action build)> scenes = new List<(string, Action)>();
        static int? nextScene;

        public static void AddScene(string name, Action build)
        {
            scenes.Add((name, build));
        }

        public static void LoadFirstScene()
        {
            Load(0);
        }

        public static void PressKey(KeyCode pressed)
        {
            key = pressed;
        }

        public static void Run(float seconds)
        {
            // Time moves in fixed 0.02 s steps rather than real frame times, so Run(1.1f) rounds
            // to 55 frames.
            for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
                Frame();
        }

        /// <summary>
        /// One frame in Unity's order: Start, Update, Invokes, coroutines, the end of the frame,
        /// then destroys and a requested scene load.
        /// </summary>
        public static void Frame(float seconds = 0.02f)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;

            MonoBehaviour[] behaviours = objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour b in behaviours)
            {
                if (Running(b) && !b.started)
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator routine)
                        b.StartCoroutine(routine);
                }
            }
            foreach (MonoBehaviour b in behaviours)
                if (Running(b) && b.started)
                    Call(b, "Update");

            foreach (Invocation i in invokes.ToArray())
            {
                if (i.due > Time.time || !invokes.Contains(i))
                    continue;
                if (i.repeat > 0)
                    i.due += i.repeat;
                else
                    invokes.Remove(i);
                Call(i.target, i.method);
            }

            foreach (Coroutine c in coroutines.Where(c => !c.endOfFrame && c.resumeFrame <= frame && c.resumeAt <= Time.time).ToArray())
                if (coroutines.Contains(c))
                    c.Step();
            foreach (Coroutine c in coroutines.Where(c => c.endOfFrame).ToArray())
                if (coroutines.Contains(c))
                    c.Step();

            foreach (var d in destroys.Where(d => d.due <= Time.time).ToArray())
            {
                destroys.Remove(d);
                if (d.obj)
                    DestroyNow(d.obj);
            }

            if (nextScene.HasValue)
            {
                foreach (GameObject go in objects.ToArray())
                    DestroyNow(go);
                destroys.Clear();
                Load(nextScene.Value);
            }
            key = null;
        }

        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            scenes.Clear();
            nextScene = null;
            key = null;
            frame = loadedLevel = 0;
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            PlayerPrefs.DeleteAll();
        }

        internal static void RequestScene(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0)
                Console.WriteLine("[error] scene '" + name + "' is not in the build");
            else
                nextScene = index;
        }

        internal static void RequestScene(int index)
        {
            nextScene = index;
        }

        static void Load(int index)
        {
            nextScene = null;
            loadedLevel = index;
            Console.WriteLine("[scene] " + scenes[index].name);
            scenes[index].build();
        }

        static bool Running(MonoBehaviour b)
        {
            return b && b.enabled && b.gameObject.activeSelf;
        }

        internal static Component Attach(GameObject go, Component c)
        {
            c.gameObject = go;
            c.name = go.name;
            go.components.Add(c);
            if (c is MonoBehaviour b)
            {
                b.awake = b.started = false;
                if (go.activeSelf)
                    Wake(b);
            }
            return c;
        }

        internal static void Wake(MonoBehaviour b)
        {
            b.awake = true;
            Call(b, "Awake");
            if (b && b.enabled && b.gameObject.activeSelf)
                Call(b, "OnEnable");
        }

        static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            // Objects are removed without OnDisable or OnDestroy being called; Unity calls both on
            // destroy and on a scene change.
            obj.destroyed = true;
            if (go != null)
            {
                go.components.ForEach(c => c.destroyed = true);
                objects.Remove(go);
            }
            else if (obj is Component c)
                c.gameObject.components.Remove(c);
            coroutines.RemoveAll(co => !co.owner);
            invokes.RemoveAll(i => !i.target);
        }

        /// <summary>
        /// Calls a script's method by name, private or not, when it has one.
        /// </summary>
        internal static object Call(MonoBehaviour target, string method, object arg = null)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
                return null;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
            return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
