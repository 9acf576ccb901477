// Stand-in for Unity's built-in components. There is no renderer, physics solver or sound output:
// each keeps the state the scripts set and read. Animation plays a clip for its length (a looping
// one until Stop); Camera maps screen pixels to world points orthographically from its own settings.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2
    }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1;
        public WrapMode wrapMode { get; set; }
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        AnimationClip playing;
        float playStart;

        public AnimationClip clip { get; set; }

        internal override void OnCloned() { clips = new Dictionary<string, AnimationClip>(clips); }

        public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
        public AnimationClip GetClip(string name) { return clips.TryGetValue(name, out AnimationClip c) ? c : null; }

        public bool isPlaying
        {
            get { return playing != null && (playing.wrapMode == WrapMode.Loop || Time.time < playStart + playing.length); }
        }

        public bool Play()
        {
            playing = clip;
            playStart = Time.time;
            return clip != null;
        }

        public void Stop() { playing = null; }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        /// <summary>
        /// The state last asked for with Play, null after Rebind.
        /// </summary>
        public string playedState { get; private set; }

        internal override void OnCloned() { parameters = new Dictionary<string, object>(parameters); }

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) ? (int)v : 0; }
        public void Play(string stateName) { playedState = stateName; }

        public void Rebind()
        {
            parameters.Clear();
            playedState = null;
        }
    }

    public class AudioSource : Behaviour
    {
        bool playing;

        public AudioClip clip { get; set; }
        public bool isPlaying { get { return playing && clip != null; } }

        /// <summary>
        /// Playing stays on here until Stop, whatever the clip's length; Unity's AudioSource stops
        /// reporting isPlaying when a non-looping clip ends.
        /// </summary>
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool enableEmission { get; set; } = true;

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.isPlaying = true;
            }
        }

        public void Stop(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.isPlaying = false;
            }
        }

        /// <summary>
        /// Particles live while the system plays.
        /// </summary>
        public bool IsAlive(bool withChildren)
        {
            // Unity's IsAlive stays true after Stop while emitted particles remain; here it turns
            // false together with isPlaying.
            foreach (ParticleSystem system in Systems(withChildren))
            {
                if (system.isPlaying)
                {
                    return true;
                }
            }
            return false;
        }

        ParticleSystem[] Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
        }
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale { get; set; } = 1;
        public Vector2 velocity { get; set; }
        public bool simulated { get; set; } = true;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);

        internal bool Contains(Vector2 point)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 center = transform.position + Vector3.Scale(offset, scale);
            return System.Math.Abs(point.x - center.x) <= System.Math.Abs(size.x * scale.x) / 2
                && System.Math.Abs(point.y - center.y) <= System.Math.Abs(size.y * scale.y) / 2;
        }
    }

    /// <summary>
    /// What OnCollisionEnter2D receives; the host makes it from the other object's collider.
    /// </summary>
    public class Collision2D
    {
        public Collision2D(Collider2D collider) { this.collider = collider; }

        public Collider2D collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public int sortingOrder { get; set; }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;
        /// <summary>
        /// The screen is fixed at 1920 by 1080 unless set; Unity's pixelWidth and pixelHeight are
        /// read-only and follow the screen or render target.
        /// </summary>
        public int pixelWidth { get; set; } = 1920;
        public int pixelHeight { get; set; } = 1080;

        /// <summary>
        /// The enabled camera on an active object tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                GameObject go = EngineHost.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null && o.GetComponent<Camera>().enabled);
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Every camera maps orthographically here; a Unity camera is perspective unless it is
            // made orthographic.
            float unitsPerPixel = 2 * orthographicSize / pixelHeight;
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (position.x - pixelWidth / 2f) * unitsPerPixel, eye.y + (position.y - pixelHeight / 2f) * unitsPerPixel, eye.z + position.z);
        }
    }
}
