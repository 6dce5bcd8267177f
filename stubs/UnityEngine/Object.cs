// Stand-in for Unity's engine: objects, components and the scene hierarchy. It keeps their state and
// prints each change a player would see; there is no renderer, physics or animation system.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null and is false.
        public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return a ? (object)a == b : !b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Unity defers Destroy to the end of the frame; here the object or component is removed at
        /// once, so it already compares equal to null on the next line.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject go) go.Remove(true);
            else if (o is Component c && c)
            {
                Engine.Print(c, c.GetType().Name + " removed");
                c.Remove();
            }
        }

        public static void DestroyImmediate(Object o) { Destroy(o); }

        /// <summary>
        /// Unity keeps only root objects this way; here a child's root is found and kept, with
        /// everything under it.
        /// </summary>
        public static void DontDestroyOnLoad(Object o)
        {
            var t = ((o as Component)?.gameObject ?? (GameObject)o).transform;
            while (t.parent) t = t.parent;
            t.gameObject.kept = true;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = null;
            Engine.Quietly(() => (copy = original.Copy("(Clone)")).transform.position = position);
            Engine.Print(copy, "created at " + position);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.roots.Add(this);
            Engine.Print(this, "created");
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && this && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Print(this, value ? "shown" : "hidden");
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>
        /// Unity runs Awake inside AddComponent and Instantiate on an active object; here it waits
        /// for the next Engine.Frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            return Engine.All().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        internal GameObject Copy(string suffix)
        {
            var copy = new GameObject(name + suffix) { tag = tag, active = active };
            foreach (var c in components) copy.components.Add(c.Copy(copy));
            foreach (var child in transform.children) child.gameObject.Copy("").transform.SetParent(copy.transform, false);
            return copy;
        }

        internal void Remove(bool print)
        {
            if (destroyed) return;
            if (print) Engine.Print(this, "destroyed");
            foreach (var child in transform.children.ToArray()) child.gameObject.Remove(false);
            foreach (var c in components.ToArray()) c.Remove();
            if (transform.parent) transform.parent.children.Remove(transform); else Engine.roots.Remove(this);
            destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal virtual void Remove()
        {
            gameObject.components.Remove(this);
            destroyed = true;
        }

        internal virtual Component Copy(GameObject owner)
        {
            // A shallow copy: unlike Unity's Instantiate, references to objects inside the copied
            // hierarchy still point at the originals.
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set { if (on != value) { on = value; Engine.Print(this, GetType().Name + (value ? " on" : " off")); } }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

        internal override void Remove()
        {
            if (this && awoken) Engine.Send(this, "OnDestroy");
            base.Remove();
        }

        internal override Component Copy(GameObject owner)
        {
            var c = (MonoBehaviour)base.Copy(owner);
            c.awoken = c.started = false;
            return c;
        }
    }

    // Positions are kept as given, in screen points: there is no hierarchy math.
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform up;
        Vector3 at;

        public Vector3 position
        {
            get { return at; }
            set { at = value; Engine.Print(this, "at " + value); }
        }

        public Transform parent { get { return up; } set { SetParent(value, true); } }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (up) up.children.Remove(this); else Engine.roots.Remove(gameObject);
            up = p;
            if (p) p.children.Add(this); else Engine.roots.Add(gameObject);
        }

        public Transform GetChild(int index) { return children[index]; }

        public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }
    }
}
