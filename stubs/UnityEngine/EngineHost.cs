// Stand-in for the Unity player loop. Unity itself is not rebuilt: this is the host's side of the
// engine. It keeps the scene's objects, builds scenes through the host's builders, and advances one
// frame per Step: time, Start, due Invokes, FixedUpdate and Update, coroutines, then the frame's
// Destroys and any scene load. Its state is static, as Unity's is; Reset gives a fresh engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal class PendingInvoke
        {
            internal MonoBehaviour target;
            internal string methodName;
            internal float dueTime;
        }

        /// <summary>
        /// How each scene is built, by scene name; SceneManager.LoadScene runs the builder.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>
        /// What Application.OpenURL was asked to open, and whether Application.Quit was called.
        /// </summary>
        public static readonly List<string> openedURLs = new List<string>();
        public static bool quitRequested;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frameCount;
        internal static string activeScene = "", pendingScene;
        internal static bool mouseHeld;
        internal static Vector3 mousePosition;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static int building;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>
        /// A fresh engine: no objects, empty PlayerPrefs, time 0, no scene.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                DestroyNow(go);
            }
            destroyQueue.Clear();
            invokes.Clear();
            coroutines.Clear();
            scenes.Clear();
            openedURLs.Clear();
            keysDown.Clear();
            quitRequested = mouseHeld = false;
            mousePosition = Vector3.zero;
            frameCount = building = 0;
            Time.time = Time.deltaTime = 0;
            activeScene = "";
            pendingScene = null;
            Application.identifier = "";
            PlayerPrefs.DeleteAll();
        }

        /// <summary>
        /// Runs the host's scene building; as when Unity loads a scene, the objects' Awake and
        /// OnEnable come after all of them are built with their fields set.
        /// </summary>
        public static void Build(Action build)
        {
            building++;
            try
            {
                build();
            }
            finally
            {
                building--;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.components.ToArray())
                    {
                        if (c is MonoBehaviour mb && !mb.awoken)
                        {
                            Wake(mb);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes the object an asset to Instantiate from: out of the scene, with no life cycle.
        /// </summary>
        public static GameObject Prefab(GameObject go)
        {
            go.isPrefab = true;
            objects.RemoveAll(o => o.transform.IsChildOf(go.transform));
            return go;
        }

        /// <summary>
        /// The mouse's left button and pointer, in screen pixels, from this frame on.
        /// </summary>
        public static void SetMouse(bool held, Vector3 position)
        {
            mouseHeld = held;
            mousePosition = position;
        }

        /// <summary>
        /// The key goes down in the next frame.
        /// </summary>
        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        public static void Step(float deltaTime)
        {
            LoadPendingScene();
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour mb in Running())
            {
                if (!mb.started && Alive(mb))
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            foreach (PendingInvoke due in invokes.Where(i => i.dueTime <= Time.time).OrderBy(i => i.dueTime).ToArray())
            {
                invokes.Remove(due);
                if (due.target != null)
                {
                    MethodInfo method = FindMethod(due.target.GetType(), due.methodName, 0);
                    if (method == null)
                    {
                        Debug.LogError("Trying to Invoke method: " + due.target.GetType().Name + "." + due.methodName + " couldn't be called.");
                    }
                    else
                    {
                        Call(due.target, method, null);
                    }
                }
            }
            foreach (string phase in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour mb in Running())
                {
                    if (mb.started && Alive(mb))
                    {
                        Call(mb, phase);
                    }
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (coroutines.Contains(c) && c.Ready)
                {
                    c.Advance();
                }
            }
            foreach (Object o in destroyQueue.ToArray())
            {
                DestroyNow(o);
            }
            destroyQueue.Clear();
            keysDown.Clear();
            LoadPendingScene();
        }

        /// <summary>
        /// Steps frames of deltaTime until seconds of game time have passed.
        /// </summary>
        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += deltaTime)
            {
                Step(deltaTime);
            }
        }

        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> running = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is MonoBehaviour mb && mb.awoken)
                        {
                            running.Add(mb);
                        }
                    }
                }
            }
            return running;
        }

        static bool Alive(MonoBehaviour mb)
        {
            return mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy;
        }

        static void LoadPendingScene()
        {
            if (pendingScene == null)
            {
                return;
            }
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.dontDestroyOnLoad)
                {
                    DestroyNow(go);
                }
            }
            activeScene = name;
            Console.WriteLine("[scene] " + name);
            if (scenes.TryGetValue(name, out Action build))
            {
                Build(build);
            }
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed)
            {
                return;
            }
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                go.transform.SetParent(null, false);
                objects.Remove(go);
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
            invokes.RemoveAll(i => i.target.destroyed);
            coroutines.RemoveAll(c => c.owner.destroyed);
        }

        /// <summary>
        /// The object has just become active in the hierarchy: Awake for scripts not yet awake,
        /// OnEnable for the others that are enabled.
        /// </summary>
        internal static void Activated(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    if (!mb.awoken)
                    {
                        Wake(mb);
                    }
                    else if (mb.enabled)
                    {
                        Call(mb, "OnEnable");
                    }
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Activated(child.gameObject);
            }
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (building > 0 || mb.transform.root.gameObject.isPrefab)
            {
                return;
            }
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed)
            {
                Call(mb, "OnEnable");
            }
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            string key = type.FullName + "." + name + "/" + parameterCount;
            if (!methods.TryGetValue(key, out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameterCount);
                }
                methods[key] = found;
            }
            return found;
        }

        internal static void Call(Component target, string methodName)
        {
            MethodInfo method = FindMethod(target.GetType(), methodName, 0);
            if (method != null)
            {
                Call(target, method, null);
            }
        }

        /// <summary>
        /// An exception in a script is logged and the frame goes on, as in Unity.
        /// </summary>
        internal static void Call(Component target, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }
}
