// Stand-in for the game engine (UnityEngine): scene objects, components and transforms. It keeps
// the state the game's code sets and gives it back; it is no engine. Positions ignore rotation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the engine's scene: GameObject.all lists the live objects, each object holds its
    /// components and a Transform, and transforms link parents to children. Destroying an object
    /// flags it at once, so it compares equal to null, and unhooks it from those lists. Awake,
    /// OnDestroy and sent messages are found and called by reflection.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        string mName = "";

        public virtual string name { get { return mName; } set { mName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        /// <summary>As the engine does, a destroyed object equals null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o == null ? destroyed : ReferenceEquals(this, o); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        protected virtual Object Clone() { return (Object)MemberwiseClone(); }
        internal virtual void OnDestroyed() { destroyed = true; }

        /// <summary>
        /// For a component, this copies only that component, still on the same object, unlike
        /// Unity, which clones the whole GameObject and returns the copy's component.
        /// </summary>
        public static Object Instantiate(Object original) { return original.Clone(); }
        public static T Instantiate<T>(T original) where T : Object { return (T)original.Clone(); }
        /// <summary>
        /// Destroys at once; Unity defers destruction to the end of the frame.
        /// </summary>
        public static void Destroy(Object o) { if (!IsNull(o)) o.OnDestroyed(); }

        /// <summary>The live components of the type on every object of the scene.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            // Includes components on inactive objects, which Unity leaves out.
            return GameObject.all.ToArray().SelectMany(g => g.components.Where(type.IsInstanceOfType)).Cast<Object>().ToArray();
        }
    }

    public class ScriptableObject : Object { }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }

        internal override void OnDestroyed()
        {
            base.OnDestroyed();
            if (gameObject != null) gameObject.components.Remove(this);
            MethodInfo onDestroy = GetType().GetMethod("OnDestroy", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (this is MonoBehaviour && onDestroy != null && onDestroy.GetParameters().Length == 0) onDestroy.Invoke(this, null);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Only sets the flag; Unity also calls OnEnable or OnDisable on the behaviours.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        /// <summary>Adds the components it requires first, then calls its Awake, as the engine does.</summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null) AddComponent(required.type);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            // Awake runs even on an inactive object, and OnEnable is never called; Unity waits
            // until the object is active and then calls OnEnable too.
            if (c is MonoBehaviour) Invoke(c, "Awake");
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component GetComponentInChildren(Type type)
        {
            Component[] found = GetComponentsInChildren(type);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>This object's and its active children's components of the type, depth first.</summary>
        public Component[] GetComponentsInChildren(Type type)
        {
            List<Component> found = new List<Component>(components.Where(type.IsInstanceOfType));
            foreach (Transform child in transform.children)
                if (child.gameObject.activeSelf) found.AddRange(child.gameObject.GetComponentsInChildren(type));
            return found.ToArray();
        }

        public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren(typeof(T)).Cast<T>().ToArray(); }

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name)
        {
            // Matches whole names only, with no '/' path lookup as in Unity.
            return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>Calls the named method on each of the object's behaviours that has one.</summary>
        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) Invoke(c, methodName);
        }

        internal static void Invoke(object target, string methodName)
        {
            MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m != null) m.Invoke(target, null);
        }

        protected override Object Clone()
        {
            GameObject clone = new GameObject(name + "(Clone)");
            clone.active = active;
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localRotation = transform.localRotation;
            clone.transform.localScale = transform.localScale;
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component copy = (Component)Instantiate(c);
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                GameObject childClone = (GameObject)child.gameObject.Clone();
                childClone.name = child.gameObject.name;
                childClone.transform.SetParentLocal(clone.transform);
            }
            return clone;
        }

        internal override void OnDestroyed()
        {
            base.OnDestroyed();
            all.Remove(this);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.OnDestroyed();
            if (transform.parent != null) transform.parent.children.Remove(transform);
            foreach (Component c in components.ToArray()) c.OnDestroyed();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform mParent;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 lossyScale
        {
            get { return mParent == null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return mParent == null ? localPosition : mParent.position + Vector3.Scale(mParent.lossyScale, localPosition); }
            set { localPosition = mParent == null ? value : Vector3.Divide(value - mParent.position, mParent.lossyScale); }
        }

        /// <summary>A new parent keeps the world position and scale, as the engine does.</summary>
        public Transform parent
        {
            get { return mParent; }
            set
            {
                // World rotation is not kept: localRotation stays unchanged, whereas Unity adjusts
                // it.
                Vector3 world = position, scale = lossyScale;
                SetParentLocal(value);
                position = world;
                localScale = mParent == null ? scale : Vector3.Divide(scale, mParent.lossyScale);
            }
        }

        internal void SetParentLocal(Transform value)
        {
            if (mParent != null) mParent.children.Remove(this);
            mParent = value;
            if (mParent != null) mParent.children.Add(this);
        }

        /// <summary>A direct child by name, or a path of names separated by '/'.</summary>
        public Transform FindChild(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                current = current.children.FirstOrDefault(c => c.gameObject.name == part);
                if (current == null) return null;
            }
            return current;
        }

        public Transform Find(string name) { return FindChild(name); }

        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public static class Types
    {
        public static Type GetType(string typeName, string assemblyName)
        {
            try { return Assembly.Load(assemblyName).GetType(typeName); }
            catch (Exception) { return null; }
        }
    }
}
