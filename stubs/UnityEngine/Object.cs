// Stand-in for Unity's object model (UnityEngine.Object, Component, Behaviour, MonoBehaviour): names,
// Unity's null comparison for destroyed objects, Destroy, Instantiate, Invoke and coroutines. The
// player loop that drives them is EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        /// <summary>
        /// A destroyed object equals null, as in Unity.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        internal Object CloneShallow() { return (Object)MemberwiseClone(); }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!(obj is null))
            {
                EngineHost.destroyQueue.Add(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : (GameObject)target;
            go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        /// <summary>
        /// Copies the object with its children and components under parent, keeping its local
        /// position; references inside the copied hierarchy point at the copies.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject clone = GameObject.CloneTree(original, copies);
            foreach (Object copy in copies.Values)
            {
                if (copy is Component component)
                {
                    RemapFields(component, copies);
                }
            }
            clone.name = original.name + "(Clone)";
            clone.transform.SetParent(parent, false);
            EngineHost.Activated(clone);
            return clone;
        }

        static void RemapFields(Component component, Dictionary<Object, Object> copies)
        {
            for (Type t = component.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(component);
                    // Only a field that holds a single Object, or an Object array, is pointed at
                    // the copies. A List of Objects keeps its references to the originals, whereas
                    // Unity also remaps references held in serialized lists.
                    if (value is Object o && copies.TryGetValue(o, out Object copy))
                    {
                        field.SetValue(component, copy);
                    }
                    else if (value is Object[] array)
                    {
                        Array remapped = (Array)array.Clone();
                        for (int i = 0; i < array.Length; i++)
                        {
                            if (!(array[i] is null) && copies.TryGetValue(array[i], out Object element))
                            {
                                remapped.SetValue(element, i);
                            }
                        }
                        field.SetValue(component, remapped);
                    }
                }
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in EngineHost.objects.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    T found = go.GetComponent<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }

        /// <summary>
        /// Gives a copy made by Instantiate its own state where a field holds a collection.
        /// </summary>
        internal virtual void OnCloned() { }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            // Turning a behaviour off never sends OnDisable in this stub, and only a change from
            // off to on calls anything. Unity calls OnDisable when an enabled behaviour on an
            // active object is disabled.
            set
            {
                bool turnedOn = value && !_enabled;
                _enabled = value;
                if (turnedOn && this is MonoBehaviour mb && mb.awoken && owner.activeInHierarchy)
                {
                    EngineHost.Call(mb, "OnEnable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override void OnCloned() { awoken = false; started = false; }

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time)
        {
            EngineHost.invokes.Add(new EngineHost.PendingInvoke { target = this, methodName = methodName, dueTime = Time.time + time });
        }

        /// <summary>
        /// Runs the routine to its first yield at once, as Unity does.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            EngineHost.coroutines.Add(coroutine);
            coroutine.Advance();
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            Coroutine coroutine = StartCoroutine((IEnumerator)EngineHost.FindMethod(GetType(), methodName, 0).Invoke(this, null));
            coroutine.methodName = methodName;
            return coroutine;
        }

        /// <summary>
        /// Stops this behaviour's coroutines that were started by that method name, as Unity does.
        /// </summary>
        public void StopCoroutine(string methodName)
        {
            EngineHost.coroutines.RemoveAll(c => c.owner == this && c.methodName == methodName);
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        int yieldFrame;
        float resumeTime;

        internal bool Ready
        {
            get
            {
                if (EngineHost.frameCount <= yieldFrame)
                {
                    return false;
                }
                object current = routine.Current;
                if (current is WaitForSeconds)
                {
                    return Time.time >= resumeTime;
                }
                if (current is Coroutine inner)
                {
                    return inner.done;
                }
                if (current is CustomYieldInstruction custom)
                {
                    return !custom.keepWaiting;
                }
                return true;
            }
        }

        internal void Advance()
        {
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                done = true;
                EngineHost.coroutines.Remove(this);
                return;
            }
            yieldFrame = EngineHost.frameCount;
            if (routine.Current is WaitForSeconds wait)
            {
                resumeTime = Time.time + wait.seconds;
            }
        }
    }
}
