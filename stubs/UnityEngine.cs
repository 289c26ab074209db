// Stand-in for the Unity engine (namespace UnityEngine): objects, components, behaviours and the
// frame loop that calls them, as Unity's scripting reference describes them. It is not Unity: no
// renderer and no physics, only the members that src/ and host/ call. Engine is the side that Unity
// keeps to itself and the start (host/) drives: build settings, layer names, frames and output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's objects and player loop by reflection: Engine lists each GameObject made
    /// and queues destroys, Invokes and coroutines, and Frame runs one fixed-step frame that calls
    /// Start, then Update, LateUpdate and OnGUI, by name on enabled, active behaviours. Awake comes
    /// from Activated and Wake when an object becomes active outside a scene build.
    /// </summary>
    public class Object
    {
        /// <summary>
        /// Unity's == operator makes a destroyed object equal null, but this stub has no such
        /// operator, so a destroyed object stays non-null and only this flag marks it.
        /// </summary>
        internal bool destroyed;

        public virtual string name { get; set; }

        public static void Destroy(Object obj, float t = 0f)
        {
            Engine.destroyQueue.Add((obj, Time.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Live().Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be the original here, so a component fails this cast, whereas
            // Unity copies the component's object and returns the copied component; the rotation
            // is ignored.
            var clone = Engine.Clone((GameObject)(Object)original);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            Engine.Activated(clone);
            return (T)(Object)clone;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; internal set; }

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Neither this nor Behaviour.enabled sends OnEnable or OnDisable, which Unity sends when a
        /// behaviour becomes active or inactive.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) Engine.Activated(this);
            if (was && !activeInHierarchy) Engine.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            if (c is Transform t)
            {
                // A RectTransform takes the place of the plain Transform, as in Unity.
                t.position = transform.position;
                t.children = transform.children;
                t.children.ForEach(child => child.parentT = t);
                t.SetParent(transform.parent);
                transform.SetParent(null);
                components[0] = transform = t;
                return c;
            }
            components.Add(c);
            if (activeInHierarchy) Engine.Wake(c);
            return c;
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null);

        /// <summary>Calls every method of that name, of any visibility, on this object's behaviours.</summary>
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            if (activeInHierarchy)
            {
                foreach (var b in components.OfType<MonoBehaviour>().ToList())
                {
                    var m = Engine.Method(b.GetType(), methodName);
                    if (m == null) continue;
                    received = true;
                    var ps = m.GetParameters();
                    Engine.Call(b, m, ps.Length == 0 ? null : new[] { Engine.Convert(value, ps[0].ParameterType) });
                }
            }
            if (!received) Engine.Error("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }

        public static GameObject Find(string name)
        {
            return Engine.Live().FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);

        /// <summary>Each time its object becomes active in the hierarchy.</summary>
        internal virtual void OnActivated() { }

        internal virtual Component CloneFor(GameObject go)
        {
            // MemberwiseClone copies every field, private and unserialized ones too, and leaves
            // lists shared, while Unity's Instantiate copies only serialized fields.
            var c = (Component)MemberwiseClone();
            c.gameObject = go;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public sealed class Coroutine
    {
        internal Coroutine() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(p => p.owner == this && p.method == methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // On an inactive or destroyed object, Step returns without running the routine and
            // logs nothing, while Unity refuses to start it and logs an error.
            Engine.Step(new Engine.Routine { owner = this, it = routine });
            return new Coroutine();
        }

        internal override Component CloneFor(GameObject go)
        {
            var c = (MonoBehaviour)base.CloneFor(go);
            c.awoken = c.started = false;
            return c;
        }
    }

    public class Transform : Component
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();

        /// <summary>
        /// A bare world position with no local one, so unlike Unity's Transform, children do not
        /// move with their parent.
        /// </summary>
        public Vector3 position;

        public Transform parent { get => parentT; set => SetParent(value); }

        public void SetParent(Transform p)
        {
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
        }

        /// <summary>
        /// Matches direct children by exact name only, while Unity's Transform.Find also follows
        /// paths separated by slashes.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    /// <summary>The engine's own side: what Unity keeps in its project settings and player loop.</summary>
    public static class Engine
    {
        internal sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator it;
            public int frame;
            public float until;
            public bool endOfFrame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<string> captures = new List<string>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;
        static int frameCount;
        internal static int pendingScene = -1;
        internal static int activeScene = -1;

        /// <summary>The build settings' scene list, in build index order: each scene's name and builder.</summary>
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();

        /// <summary>The tag manager's layer names, by layer number.</summary>
        public static readonly string[] layers = new string[32];

        /// <summary>Where logs, errors and scene loads go.</summary>
        public static Action<string> Output = Console.WriteLine;

        /// <summary>How many errors were logged: exceptions in callbacks and messages with no receiver.</summary>
        public static int Errors;

        public static List<GameObject> Live() => objects.Where(o => !o.destroyed).ToList();

        /// <summary>One frame of the player loop: a pending scene load, Start, Update, Invoke and
        /// coroutines, LateUpdate, OnGUI, then the end of the frame: screenshots, coroutines waiting
        /// for it, and the destroys that are due.</summary>
        public static void Frame()
        {
            if (pendingScene >= 0) Load();
            frameCount++;
            // Each frame is a fixed 1/60 s times timeScale, while Unity measures deltaTime from
            // real time; at timeScale 0, Time.time stays put.
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            foreach (var b in Behaviours().Where(b => !b.started && Runs(b)))
            {
                b.started = true;
                Call(b, "Start");
            }
            Each("Update");
            foreach (var p in invokes.Where(p => p.at <= Time.time).ToList())
            {
                invokes.Remove(p);
                if (!p.owner.destroyed) Call(p.owner, p.method);
            }
            Resume(r => r.frame > 0 && r.frame <= frameCount || r.until >= 0 && r.until <= Time.time);
            Each("LateUpdate");
            Each("OnGUI");
            captures.ForEach(ScreenCapture.Write);
            captures.Clear();
            Resume(r => r.endOfFrame);
            foreach (var d in destroyQueue.Where(d => d.at <= Time.time).ToList())
            {
                destroyQueue.Remove(d);
                DestroyNow(d.obj);
            }
        }

        static List<MonoBehaviour> Behaviours() => Live().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static void Each(string callback)
        {
            foreach (var b in Behaviours().Where(b => b.started && Runs(b))) Call(b, callback);
        }

        static void Load()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (var go in Live().Where(o => o.transform.parent == null && !o.kept)) DestroyNow(go);
            activeScene = index;
            int first = objects.Count;
            loading = true;
            try { scenes[index].build(); }
            finally { loading = false; }
            Output("scene loaded: " + scenes[index].name);
            foreach (var go in objects.Skip(first).Where(o => o.transform.parent == null).ToList()) Activated(go);
        }

        /// <summary>Awakes what became active under go (Unity's Awake), unless a scene is being built.</summary>
        internal static void Activated(GameObject go)
        {
            if (loading || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToList()) Wake(c);
            foreach (var child in go.transform.children.ToList()) Activated(child.gameObject);
        }

        internal static void Wake(Component c)
        {
            if (loading) return;
            c.OnActivated();
            if (c is MonoBehaviour b && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToList()) DestroyNow(c);
                go.transform.SetParent(null);
                objects.Remove(go);
            }
            else if (o is Component c && !(c is Transform))
            {
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
            }
            o.destroyed = true;
            routines.RemoveAll(r => r.owner.destroyed);
        }

        /// <summary>Copies a GameObject with its children and components; references inside the
        /// original point at the copy's own parts.</summary>
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var made = new List<Component>();
            GameObject Copy(GameObject src, Transform parent)
            {
                var go = new GameObject(src.name) { layer = src.layer, activeSelf = src.activeSelf };
                var t = (Transform)src.transform.CloneFor(go);
                t.children = new List<Transform>();
                t.parentT = null;
                t.SetParent(parent);
                go.components[0] = go.transform = t;
                map[src] = go;
                map[src.transform] = t;
                foreach (var c in src.components.Skip(1))
                {
                    var k = c.CloneFor(go);
                    go.components.Add(k);
                    map[c] = k;
                    made.Add(k);
                }
                foreach (var child in src.transform.children.ToList()) Copy(child.gameObject, t);
                return go;
            }
            var root = Copy(original, null);
            foreach (var k in made)
            {
                for (var t = k.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(k) is Object o && map.TryGetValue(o, out var m)) f.SetValue(k, m);
                    }
                }
            }
            return root;
        }

        internal static void Step(Routine r)
        {
            r.frame = 0;
            r.until = -1;
            r.endOfFrame = false;
            if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) return;
            try
            {
                if (!r.it.MoveNext()) return;
            }
            catch (Exception e)
            {
                Error(e.GetType().Name + " in " + r.owner.GetType().Name + " coroutine: " + e.Message);
                return;
            }
            // Any other yielded value waits one frame, so yielding a nested coroutine does not
            // wait for it to finish as it does in Unity.
            if (r.it.Current is WaitForSeconds w) r.until = Time.time + w.seconds;
            else if (r.it.Current is WaitForEndOfFrame) r.endOfFrame = true;
            else r.frame = frameCount + 1;
            routines.Add(r);
        }

        static void Resume(Func<Routine, bool> due)
        {
            foreach (var r in routines.Where(due).ToList())
            {
                routines.Remove(r);
                Step(r);
            }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            }
            return methods[(type, name)] = m;
        }

        static void Call(MonoBehaviour b, string name)
        {
            var m = Method(b.GetType(), name);
            if (m != null && m.GetParameters().Length == 0) Call(b, m, null);
        }

        /// <summary>Calls a script; an exception is logged and the frame goes on, as in Unity.</summary>
        internal static void Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(b, args);
            }
            catch (Exception e)
            {
                var x = (e as TargetInvocationException)?.InnerException ?? e;
                Error(x.GetType().Name + " in " + b.GetType().Name + "." + m.Name + ": " + x.Message);
            }
        }

        internal static object Convert(object value, Type type)
        {
            if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value) || !(value is IConvertible)) return value;
            try { return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture); }
            catch (FormatException) { return value; }
        }

        internal static void Error(string message)
        {
            Errors++;
            Output("Error: " + message);
        }
    }
}
