// Stand-in for UnityEngine.GameObject: name, tag, active flag, a Transform (a RectTransform once a UI
// component needs one), components, Find and SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroyOnLoad, isPrefab;
        bool _activeSelf = true;

        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when the tag is not defined in the
        /// project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            SetTransform(new Transform());
            EngineHost.objects.Add(this);
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        GameObject(bool unregistered) { }

        public bool activeSelf { get { return _activeSelf; } }
        public bool activeInHierarchy
        {
            get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            if (!wasActive && activeInHierarchy)
            {
                EngineHost.Activated(this);
            }
            else if (wasActive && !activeInHierarchy)
            {
                // Deactivation stops every coroutine of the hierarchy.
                EngineHost.coroutines.RemoveAll(c => c.owner.transform.IsChildOf(transform));
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.m_Type0) == null)
                {
                    AddComponent(required.m_Type0);
                }
            }
            if (type == typeof(RectTransform))
            {
                SetTransform(new RectTransform());
                return transform;
            }
            Component component = (Component)Activator.CreateInstance(type);
            component.owner = this;
            components.Add(component);
            if (component is MonoBehaviour mb && activeInHierarchy)
            {
                EngineHost.Wake(mb);
            }
            return component;
        }

        /// <summary>
        /// Puts a new transform in place of the current one, keeping its place and children.
        /// </summary>
        void SetTransform(Transform t)
        {
            t.owner = this;
            Transform old = transform;
            transform = t;
            if (old == null)
            {
                components.Insert(0, t);
                return;
            }
            components[0] = t;
            t.TakePlaceOf(old);
        }

        public Component GetComponent(Type type)
        {
            return components.Find(c => type.IsInstanceOfType(c));
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Looks at this object first, then its active children depth-first.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Collect(found);
            }
        }

        /// <summary>
        /// Finds an active object by name.
        /// </summary>
        public static GameObject Find(string name)
        {
            // Names are compared whole here, so a path such as Parent/Child finds nothing; Unity's
            // Find also walks hierarchy paths.
            return EngineHost.objects.Find(go => go.name == name && go.activeInHierarchy);
        }

        /// <summary>
        /// Calls the named method, private ones too, on every script of this object; physics
        /// contacts and animation events come this way.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour))
                {
                    continue;
                }
                MethodInfo method = (value == null ? null : EngineHost.FindMethod(c.GetType(), methodName, 1)) ?? EngineHost.FindMethod(c.GetType(), methodName, 0);
                if (method != null)
                {
                    received = true;
                    EngineHost.Call(c, method, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        internal static GameObject CloneTree(GameObject original, Dictionary<Object, Object> copies)
        {
            GameObject clone = new GameObject(true) { name = original.name, tag = original.tag, _activeSelf = original._activeSelf };
            copies[original] = clone;
            foreach (Component c in original.components)
            {
                Component copy = (Component)c.CloneShallow();
                copy.owner = clone;
                copy.OnCloned();
                copies[c] = copy;
                clone.components.Add(copy);
            }
            clone.transform = (Transform)clone.components[0];
            EngineHost.objects.Add(clone);
            foreach (Transform child in original.transform.children)
            {
                CloneTree(child.gameObject, copies).transform.SetParent(clone.transform, false);
            }
            return clone;
        }
    }
}
