// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): only the members that the game calls, behaving as Unity's do.
// A destroyed object compares equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return Alive(a) && Alive(b) ? ReferenceEquals(a, b) : !Alive(a) && !Alive(b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object o)
        {
            return base.Equals(o);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>Copies the object with its children and components; the copy's behaviours wake at once.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = Copy(original, null);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components.Skip(1))
            {
                // MemberwiseClone copies fields shallowly, so the copied component still refers to
                // the original's objects, whereas Unity's Instantiate redirects references within
                // the copied hierarchy to the copies.
                copy.Add((Component)c.MemberwiseClone());
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Destruction takes effect at once and no OnDestroy is called; Unity defers it until after
        /// the current Update loop and calls OnDestroy.
        /// </summary>
        public static void Destroy(Object o)
        {
            var go = o as GameObject;
            if (o.destroyed)
            {
                return;
            }
            if (ReferenceEquals(go, null))
            {
                var c = (Component)o;
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            go.transform.SetParent(null);
            Engine.objects.Remove(go);
            foreach (Transform child in go.transform.children.ToArray())
            {
                Destroy(child.gameObject);
            }
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            go.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            // Every object has a RectTransform here, so the UI's GetComponent<RectTransform>() finds one.
            AddComponent<RectTransform>();
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
            // behaviours, and Awake on those activated for the first time.
            active = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)Add((Component)Activator.CreateInstance(typeof(T)));
        }

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            // Engine.Added wakes or queues the behaviour whether or not its object is active;
            // Unity wakes behaviours on an inactive object only once it is activated.
            Engine.Added(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>Depth first from this object; inactive objects only when includeInactive.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(transform, found, includeInactive || gameObject.activeInHierarchy, includeInactive);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found, bool active, bool includeInactive)
        {
            if (!active && !includeInactive)
            {
                return;
            }
            found.AddRange(t.gameObject.components.OfType<T>());
            foreach (Transform child in t.children)
            {
                Collect(child, found, child.gameObject.activeSelf, includeInactive);
            }
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here; in Unity, enabled is a property whose change calls OnEnable or
        /// OnDisable and stops or resumes Update.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs to the first yield now; the rest as the frames pass.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(this, routine, null);
        }

        public void StartCoroutine(string methodName)
        {
            Engine.Run(this, (IEnumerator)Call(methodName), methodName);
        }

        /// <summary>Stops only the coroutines started by that name.</summary>
        public void StopCoroutine(string methodName)
        {
            Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
        }

        public void Invoke(string methodName, float time)
        {
            StartCoroutine(After(methodName, time));
        }

        IEnumerator After(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Call(methodName);
        }

        /// <summary>Calls a method of this behaviour by name, private ones too, as the engine does.</summary>
        internal object Call(string methodName)
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    return m.Invoke(this, null);
                }
            }
            return null;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;

        public Vector3 localScale = Vector3.one;

        public Transform parent { get; private set; }

        /// <summary>Positions are kept local here, so worldPositionStays changes nothing.</summary>
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = p;
            if (p != null)
            {
                p.children.Add(this);
            }
        }
    }

    public class RectTransform : Transform
    {
    }
}
