// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId = 1;
        readonly int id = nextId++;
        internal bool destroyed;
        string _name;
        public virtual string name { get { return _name; } set { _name = value; } }
        public int GetInstanceID() { return id; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && this == null; }
        public override int GetHashCode() { return id; }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if ((object)obj != null) Engine.ScheduleDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if ((object)obj != null) Engine.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj is Component ? ((Component)obj).gameObject : null);
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }
        public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.AllObjects())
                if (go.activeInHierarchy) { Component c = go.GetComponent(type); if (c != null) return c; }
            return null;
        }
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> list = new List<Object>();
            foreach (GameObject go in Engine.AllObjects())
                if (go.activeInHierarchy) foreach (Component c in go.components) if (type.IsInstanceOfType(c) && !c.destroyed) list.Add(c);
            return list.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool keepOnLoad;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool register)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            if (register) Engine.Register(this);
        }
        public GameObject(string name, params Type[] types) : this(name) { foreach (Type t in types) AddComponent(t); }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get { for (Transform t = transform; t != null; t = t.parent) if (!t.gameObject.activeSelfFlag) return false; return !destroyed; }
        }
        /// <summary>Unity 4's active: reads and sets this object's own flag.</summary>
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        /// <summary>
        /// Deactivating sends no message, and activating only runs Awake for scripts that have not
        /// yet woken; Unity also sends OnDisable and OnEnable.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            activeSelfFlag = value;
            if (value) Engine.AwakeTree(this);
        }
        public void SetActiveRecursively(bool value)
        {
            foreach (Transform t in transform.SelfAndDescendants()) t.gameObject.activeSelfFlag = value;
            if (value) Engine.AwakeTree(this);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(string type)
        {
            foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
            return null;
        }
        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) list.Add(c);
            return list.ToArray();
        }
        public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T)); }
        public Component GetComponentInChildren(Type type)
        {
            foreach (Transform t in transform.SelfAndDescendants())
                if (t.gameObject.activeInHierarchy) { Component c = t.gameObject.GetComponent(type); if (c != null) return c; }
            return null;
        }
        public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            List<T> list = new List<T>();
            foreach (Transform t in transform.SelfAndDescendants())
                if (includeInactive || t.gameObject.activeInHierarchy)
                    foreach (Component c in t.gameObject.components) if (c is T && !c.destroyed) list.Add((T)c);
            return list.ToArray();
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && Engine.IsRegistered(this)) Engine.Awake(c);
            return c;
        }
        /// <summary>
        /// The name goes to Assembly.GetType, which needs the namespace-qualified name, and no
        /// match gives null; Unity's string overload finds a script by its class name alone.
        /// </summary>
        public Component AddComponent(string className)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(className);
                if (t != null && typeof(Component).IsAssignableFrom(t)) return AddComponent(t);
            }
            return null;
        }
        public void SendMessage(string method) { SendMessage(method, null); }
        /// <summary>
        /// No error is logged when no script has the method, while Unity's default RequireReceiver
        /// option logs one.
        /// </summary>
        public void SendMessage(string method, object value)
        {
            foreach (Component c in components.ToArray()) if (c is MonoBehaviour && !c.destroyed) Engine.Call((MonoBehaviour)c, method, value);
        }
        public void BroadcastMessage(string method, object value)
        {
            foreach (Transform t in transform.SelfAndDescendants()) t.gameObject.SendMessage(method, value);
        }

        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (GameObject go in Engine.AllObjects())
                    if (go.transform.parent == null && go.name == parts[0] && go.activeInHierarchy)
                    {
                        Transform t = go.transform.Find(parts[1]);
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            foreach (GameObject go in Engine.AllObjects()) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        /// <summary>
        /// A tag that no object uses gives null here; Unity throws a UnityException when the tag is
        /// not defined in its tag list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.AllObjects()) if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in Engine.AllObjects()) if (go.tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }
        /// <summary>
        /// This is a plain string comparison; Unity logs an error for a tag that is not defined in
        /// its tag list, and this stub never checks that.
        /// </summary>
        public bool CompareTag(string t) { return tag == t; }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
        public Component GetComponent(string type) { return owner.GetComponent(type); }
        public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return owner.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponents(Type type) { return owner.GetComponents(type); }
        public void SendMessage(string method) { owner.SendMessage(method); }
        public void SendMessage(string method, object value) { owner.SendMessage(method, value); }
        public bool CompareTag(string t) { return owner.tag == t; }
        public Renderer renderer { get { return owner.renderer; } }
        public Animation animation { get { return owner.animation; } }
        public AudioSource audio { get { return owner.audio; } }
        public Collider collider { get { return owner.collider; } }
        public Camera camera { get { return owner.camera; } }
        public ParticleEmitter particleEmitter { get { return owner.particleEmitter; } }
        public Rigidbody rigidbody { get { return owner.rigidbody; } }
        public GUITexture guiTexture { get { return owner.guiTexture; } }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled here sends neither OnEnable nor OnDisable, as Unity does; it only stops
        /// Start, Update, LateUpdate and OnGUI through the frame loop's liveness check.
        /// </summary>
        public bool enabled = true;
    }

    public class YieldInstruction { }
    public class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal bool done;
        internal object waitingOn;
        internal MonoBehaviour owner;
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public bool useGUILayout = true;
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string method) { return StartCoroutine(method, null); }
        public Coroutine StartCoroutine(string method, object value)
        {
            MethodInfo m = Engine.FindMethod(GetType(), method);
            object r = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return Engine.StartCoroutine(this, (IEnumerator)r);
        }
        public void StopCoroutine(string method) { Engine.StopCoroutines(this, method); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }
        /// <summary>
        /// The delayed call runs as a coroutine, so StopAllCoroutines cancels it and deactivating
        /// the object ends it; in Unity, Invoke is separate from coroutines.
        /// </summary>
        public void Invoke(string method, float time) { Engine.StartCoroutine(this, Engine.InvokeLater(this, method, time)); }
        public static void print(object message) { Debug.Log(message); }
    }
}
