// The stand-in's frame loop: the scene's objects, Unity's messages, coroutines, Destroy, Instantiate
// and level loading. The host (example/) calls Engine.Frame once a frame; nothing else does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly HashSet<GameObject> sceneSet = new HashSet<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int prefabDepth;
        static string pendingLevel;

        /// <summary>Where traces (draws, URLs opened, reports) go; standard output by default.</summary>
        public static TextWriter Out = Console.Out;
        /// <summary>Builds the named scene; returns false for a scene that is not part of this code.</summary>
        public static Func<string, bool> SceneBuilder;
        /// <summary>Prefabs that Resources.Load finds by path, registered by the host.</summary>
        public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
        /// <summary>The folder Resources.Load reads; the host sets it.</summary>
        public static string ResourcesPath = "Resources";

        /// <summary>Objects made inside this scope are prefabs: not in the scene, no messages.</summary>
        public static IDisposable PrefabScope() { prefabDepth++; return new Scope(); }
        sealed class Scope : IDisposable { public void Dispose() { prefabDepth--; } }

        /// <summary>Clears everything: a new run of the game.</summary>
        public static void Reset()
        {
            // Objects of the last run read as destroyed, so the scripts' cached singletons let go.
            foreach (GameObject go in scene.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            scene.Clear(); sceneSet.Clear(); coroutines.Clear(); destroyQueue.Clear(); Prefabs.Clear();
            pendingLevel = null; Exceptions.Clear(); Time.Reset(); Input.Reset(); GUI.Reset();
            Application.loadedLevelName = "";
        }

        internal static void Register(GameObject go)
        {
            if (prefabDepth > 0) return;
            if (sceneSet.Add(go)) scene.Add(go);
        }
        internal static bool IsRegistered(GameObject go) { return sceneSet.Contains(go); }
        internal static IEnumerable<GameObject> AllObjects()
        {
            foreach (GameObject go in scene.ToArray()) if (!go.destroyed) yield return go;
        }

        /// <summary>
        /// No FixedUpdate, OnEnable, OnDisable or OnDestroy message is ever sent here, unlike
        /// Unity, and OnGUI sees only Layout and Repaint events, never the mouse and key events
        /// Unity also sends it.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            foreach (MonoBehaviour b in Behaviours()) if (!b.started && Live(b)) { b.started = true; Call(b, "Start", null); }
            Physics.Step();
            foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b)) Call(b, "Update", null);
            foreach (Animation a in Components<Animation>()) a.Step(deltaTime);
            foreach (AudioSource a in Components<AudioSource>()) a.Step(deltaTime);
            ResumeCoroutines();
            foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b)) Call(b, "LateUpdate", null);
            GUI.BeginFrame();
            foreach (EventType type in new[] { EventType.Layout, EventType.Repaint })
            {
                Event.current.type = type;
                foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b)) Call(b, "OnGUI", null);
            }
            for (int i = 0; i < destroyQueue.Count; i++)
                if (destroyQueue[i].Value <= Time.time) { DestroyNow(destroyQueue[i].Key); destroyQueue.RemoveAt(i--); }
            Input.EndFrame();
            if (pendingLevel != null) { string l = pendingLevel; pendingLevel = null; LoadNow(l); }
        }

        static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }
        static List<MonoBehaviour> Behaviours() { return Components<MonoBehaviour>(); }
        internal static List<T> Components<T>() where T : Component
        {
            List<T> list = new List<T>();
            foreach (GameObject go in scene.ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray()) if (c is T && !c.destroyed) list.Add((T)c);
            return list;
        }

        /// <summary>Sends OnApplicationQuit to every script, as Unity does when the player closes.</summary>
        public static void Quit() { foreach (MonoBehaviour b in Behaviours()) Call(b, "OnApplicationQuit", null); }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
            methods[key] = m;
            return m;
        }

        internal static void Call(MonoBehaviour b, string name, object arg)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m == null) return;
            object r;
            try { r = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Report(e.InnerException); return; }
            // Any message that returns an IEnumerator, Update included, starts a coroutine here;
            // Unity does not allow Update, LateUpdate or OnGUI to be coroutines.
            if (r is IEnumerator) StartCoroutine(b, (IEnumerator)r);
        }

        internal static void Awake(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || b.awoken) return;
            b.awoken = true;
            Call(b, "Awake", null);
        }
        internal static void AwakeTree(GameObject root)
        {
            if (!IsRegistered(root) || !root.activeInHierarchy) return;
            foreach (Transform t in root.transform.SelfAndDescendants())
                if (t.gameObject.activeInHierarchy) foreach (Component c in t.gameObject.components.ToArray()) Awake(c);
        }

        /// <summary>Exceptions the scripts threw; like Unity, each is logged and the frame goes on.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static void Report(Exception e)
        {
            Exceptions.Add(e);
            Out.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { routine = routine, owner = owner };
            coroutines.Add(co);
            Step(co);
            return co;
        }
        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine co in coroutines)
                if (co.owner == owner && (name == null || co.routine.GetType().Name.Contains("<" + name + ">"))) co.done = true;
            coroutines.RemoveAll(c => c.done);
        }
        internal static IEnumerator InvokeLater(MonoBehaviour b, string method, float time)
        {
            yield return new WaitForSeconds(time);
            Call(b, method, null);
        }
        static void Step(Coroutine co)
        {
            if (co.done) return;
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; return; }
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { co.done = true; Report(e); return; }
            if (!more) { co.done = true; return; }
            object w = co.routine.Current;
            co.waitingOn = w is WaitForSeconds ? (object)(Time.time + ((WaitForSeconds)w).seconds) : w;
        }
        static void ResumeCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                object w = co.waitingOn;
                // Any other yielded value, WaitForEndOfFrame included, resumes at the next
                // ResumeCoroutines pass, which comes before LateUpdate and OnGUI; Unity resumes
                // WaitForEndOfFrame only after the frame is drawn.
                bool ready = w == null || w is float ? (w == null || Time.time >= (float)w)
                    : w is WWW ? ((WWW)w).isDone
                    : w is Coroutine ? ((Coroutine)w).done
                    : true;
                if (ready) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float t) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
        /// <summary>
        /// A Transform passed on its own falls to the last branch and is only flagged destroyed,
        /// staying in its object's list; Unity refuses to destroy a Transform and logs an error.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform t in go.transform.SelfAndDescendants())
                {
                    foreach (Component c in t.gameObject.components) c.destroyed = true;
                    t.gameObject.destroyed = true;
                    sceneSet.Remove(t.gameObject); scene.Remove(t.gameObject);
                }
                go.transform.SetParentRaw(null);
                foreach (Coroutine co in coroutines) if (co.owner.destroyed) co.done = true;
            }
            else if (obj is Component && !(obj is Transform))
            {
                obj.destroyed = true;
                ((Component)obj).gameObject.components.Remove((Component)obj);
            }
            else obj.destroyed = true;
        }

        // ---- levels ----
        internal static void RequestLevel(string name) { pendingLevel = name; }
        static void LoadNow(string name)
        {
            foreach (GameObject go in scene.ToArray())
                if (go.transform.parent == null && !go.transform.root.gameObject.keepOnLoad) DestroyNow(go);
            coroutines.RemoveAll(c => c.owner.destroyed);
            Application.loadedLevelName = name;
            // No OnLevelWasLoaded message follows the build, although Unity sends one to scripts
            // after a level loads.
            if (SceneBuilder == null || !SceneBuilder(name))
                Out.WriteLine("[LoadLevel] scene \"" + name + "\" is not part of this code; nothing was built");
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
        {
            // An asset that is not an object tree (a text asset) is copied as Unity copies it.
            if (original is TextAsset) return new TextAsset { name = original.name + "(Clone)", bytes = ((TextAsset)original).bytes };
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(src, null, map);
            copy.name = src.name + "(Clone)";
            copy.transform.localPosition = pos ?? src.transform.position;
            copy.transform.localRotation = rot ?? src.transform.rotation;
            foreach (KeyValuePair<Object, Object> kv in map)
                if (kv.Key is Component && !(kv.Key is Transform)) CopyFields(kv.Key, kv.Value, map);
            AwakeTree(copy);
            return original is GameObject ? (Object)copy : map[original];
        }
        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, true);
            if (prefabDepth == 0) Register(go);
            go.tag = src.tag; go.layer = src.layer; go.activeSelfFlag = src.activeSelfFlag;
            map[src] = go; map[src.transform] = go.transform;
            Transform t = go.transform, s = src.transform;
            t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
            if (parent != null) t.SetParentRaw(parent);
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = go;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in s.children) CopyTree(child.gameObject, t, map);
            return go;
        }
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.Name == "awoken" || f.Name == "started") continue;
                    if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (!engineType && f.GetCustomAttribute<NonSerializedAttribute>() != null) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map, engineType));
                }
            if (from is ICloneState) ((ICloneState)to).AfterClone((Component)from, o => Remap(o, map));
        }
        static object Remap(object o, Dictionary<Object, Object> map)
        {
            Object u = o as Object;
            Object m;
            return u != null && map.TryGetValue(u, out m) ? m : o;
        }
        static object CopyValue(object v, Dictionary<Object, Object> map, bool engineType)
        {
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (v is Object) return Remap(v, map);
            if (v is Array)
            {
                Array a = (Array)((Array)v).Clone();
                if (a.Rank == 1) for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map, engineType), i);
                return a;
            }
            if (v is IList && v.GetType().IsGenericType)
            {
                IList l = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in (IList)v) l.Add(CopyValue(e, map, engineType));
                return l;
            }
            if (!v.GetType().IsValueType && v.GetType().IsSerializable && !(v is Delegate))
            {
                object c = Activator.CreateInstance(v.GetType(), true);
                foreach (FieldInfo f in v.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    f.SetValue(c, CopyValue(f.GetValue(v), map, engineType));
                return c;
            }
            return v;
        }
    }

    /// <summary>An engine component whose state needs more than a field copy on Instantiate.</summary>
    internal interface ICloneState { void AfterClone(Component source, Func<object, object> remap); }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}

namespace UnityEngine
{
    /// <summary>
    /// The type is ignored and AddComponent never reads this attribute, so nothing is added; Unity
    /// adds the required component when the script is added.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    /// <summary>The namespace HeroCenterCS names; nothing in it is called.</summary>
    internal static class GameCenterPlatformNamespace { }
}
