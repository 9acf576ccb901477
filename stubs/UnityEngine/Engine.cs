// Stand-in for Unity's static services: Time, Input, Random, Debug, Application, PlayerPrefs,
// Physics, Physics2D and the attributes the scripts use. Input and Application.identifier are given
// by the host; Quit and OpenURL are kept in EngineHost and printed, as there is no browser here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return EngineHost.mousePosition; } }
        /// <summary>
        /// Only button 0 can be held in this stub; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && EngineHost.mouseHeld; }
        public static bool GetKeyDown(KeyCode key) { return EngineHost.keysDown.Contains(key); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// max is excluded.
        /// </summary>
        public static int Range(int min, int max) { return max > min ? random.Next(min, max) : min; }
        /// <summary>
        /// This never returns max, since NextDouble stays below 1; Unity's float Range can return
        /// max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("[error] " + message); }
        public static void LogException(Exception exception) { Console.WriteLine("[exception] " + exception); }
    }

    public static class Application
    {
        public static string identifier { get; set; } = "";

        public static void Quit()
        {
            EngineHost.quitRequested = true;
            Console.WriteLine("[quit]");
        }

        public static void OpenURL(string url)
        {
            EngineHost.openedURLs.Add(url);
            Console.WriteLine("[open] " + url);
        }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics2D
    {
        /// <summary>
        /// There is no physics solver: this gives the enabled box colliders of active objects whose
        /// box holds origin, nearest to the camera (lowest z) first.
        /// </summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
        {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            // Direction and distance are ignored and boxes are tested unrotated, unlike Unity,
            // which casts along direction for distance.
            foreach (GameObject go in EngineHost.objects.ToArray())
            {
                BoxCollider2D box = go.GetComponent<BoxCollider2D>();
                if (go.activeInHierarchy && box != null && box.enabled && box.Contains(origin))
                {
                    hits.Add(new RaycastHit2D { collider = box, point = origin });
                }
            }
            return hits.OrderBy(h => h.transform.position.z).ToArray();
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
