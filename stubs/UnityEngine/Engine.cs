// Stand-in for the Unity player's core loop: object registry, class-name lookup, message calls by reflection, coroutines, invokes, deferred destroy, level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        internal static int frame;
        internal static double time;
        internal static int pendingLevel = -1;
        const double Eps = 1e-4;   // frame-clock tolerance for float waits

        internal sealed class InvokeEntry { internal MonoBehaviour owner; internal string method; internal double due; internal float rate; }

        // ---- tree walks ----
        internal static List<GameObject> Tree(GameObject go)
        {
            List<GameObject> list = new List<GameObject>();
            AddTree(go, list);
            return list;
        }
        static void AddTree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform c in go.transform.children) AddTree(c.go, list);
        }
        internal static List<GameObject> AllObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject r in roots.ToArray()) AddTree(r, list);
            return list;
        }
        internal static IEnumerable<Component> InTree(GameObject go, Type type, bool includeInactive)
        {
            foreach (GameObject g in Tree(go))
                if (includeInactive || g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
        }

        // ---- class names ----
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static bool referencesLoaded;
        internal static Type FindType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (types.TryGetValue(name, out Type t)) return t;
            t = ScanType(name);
            if (t == null && !referencesLoaded)
            {
                referencesLoaded = true;
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                    foreach (AssemblyName r in a.GetReferencedAssemblies())
                        if (!IsFramework(r.Name)) try { Assembly.Load(r); } catch (Exception) { }
                t = ScanType(name);
            }
            if (t != null) types[name] = t;
            return t;
        }
        internal static bool IsFramework(string n) => n.StartsWith("System") || n.StartsWith("Microsoft") || n == "mscorlib" || n == "netstandard";
        static Type ScanType(string name)
        {
            Type t = typeof(Object).Assembly.GetType("UnityEngine." + name);
            if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
            Type found = null;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic || IsFramework(a.GetName().Name)) continue;
                Type[] all;
                try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
                foreach (Type x in all)
                    if (x != null && x.Name == name && typeof(Component).IsAssignableFrom(x))
                    {
                        if (x.Namespace == null) return x;
                        found = found ?? x;
                    }
            }
            return found;
        }

        // ---- messages ----
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        // [0]: the most derived method of that name with no parameter, [1]: with one parameter (private ones of base classes included).
        static MethodInfo[] Methods(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo[] m)) return m;
            m = new MethodInfo[2];
            for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int n = mi.GetParameters().Length;
                    if (mi.Name == name && n < 2 && m[n] == null && !mi.ContainsGenericParameters) m[n] = mi;
                }
            methods[(type, name)] = m;
            return m;
        }
        internal static bool HasMethod(Component c, string name) { MethodInfo[] m = Methods(c.GetType(), name); return m[0] != null || m[1] != null; }

        // Calls the method by name (one argument when given and taken); an IEnumerator result runs as a coroutine. False when there is none.
        internal static bool Call(Component c, string name, object arg = null, bool hasArg = false)
        {
            MethodInfo[] m = Methods(c.GetType(), name);
            MethodInfo mi = hasArg && arg != null ? (m[1] ?? m[0]) : (m[0] ?? m[1]);
            if (mi == null) return false;
            object[] args = System.Array.Empty<object>();
            if (mi.GetParameters().Length == 1)
            {
                Type pt = mi.GetParameters()[0].ParameterType;
                object a = arg;
                if (a != null && !pt.IsInstanceOfType(a))
                {
                    try { a = Convert.ChangeType(a, pt); }
                    catch (Exception) { Debug.LogError("Failed to call function " + name + " of class " + c.GetType().Name + ": argument is a " + a.GetType().Name); return true; }
                }
                else if (a == null && pt.IsValueType) a = Activator.CreateInstance(pt);
                args = new[] { a };
            }
            object result;
            try { result = mi.Invoke(c, args); }
            catch (Exception e) { Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e); return true; }
            if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
            return true;
        }

        internal static bool Send(GameObject go, string name, object arg)
        {
            bool got = false;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed && Call(c, name, arg, true)) got = true;
            return got;
        }

        internal static void Awake(Component c)
        {
            if (c.awoken || c.destroyed) return;
            c.awoken = true;
            c.EngineAwake();
            // Only Awake is sent here; Unity follows it with OnEnable on an enabled MonoBehaviour,
            // and nothing here ever sends OnEnable or OnDisable.
            if (c is MonoBehaviour) Call(c, "Awake");
        }

        // After a change of activeSelf or parent: newly active objects get their pending Awake; coroutines of inactive owners stop.
        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            if (now)
            {
                foreach (GameObject g in Tree(go))
                    if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) Awake(c);
            }
            else
                foreach (Coroutine co in coroutines) if (!co.owner.go.activeInHierarchy) co.done = true;
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }
        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e) { c.done = true; Debug.LogException(e); return; }
            object y = c.routine.Current;
            c.resumeFrame = frame + 1;
            c.resumeTime = 0;
            c.waitWww = null;
            c.waitFor = null;
            // Any other yielded value, null included, resumes on the next frame after Update;
            // Unity resumes a WaitForEndOfFrame at the end of the same frame instead.
            if (y is WaitForSeconds w) c.resumeTime = time + w.seconds;
            else if (y is WWW www) c.waitWww = www;
            else if (y is Coroutine k) c.waitFor = k;
            else if (y is IEnumerator e) c.waitFor = StartCoroutine(c.owner, e);
        }
        static bool Ready(Coroutine c) =>
            frame >= c.resumeFrame && time >= c.resumeTime - Eps
            && (c.waitWww == null || c.waitWww.isDone) && (c.waitFor == null || c.waitFor.done);

        // ---- invokes ----
        internal static void AddInvoke(MonoBehaviour owner, string method, float t, float rate) =>
            invokes.Add(new InvokeEntry { owner = owner, method = method, due = time + t, rate = rate });

        // ---- destroy ----
        internal static void QueueDestroy(Object o, float t) => destroys.Add(new KeyValuePair<Object, double>(o, time + t));

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            GameObject owner = o as GameObject ?? (o as Component)?.go;
            if (owner != null && owner.transform.root.go.template)
            {
                Debug.LogError("Destroying assets is not permitted: " + o.name);
                return;
            }
            if (o is GameObject g)
            {
                List<GameObject> tree = Tree(g);
                foreach (GameObject x in tree)
                    foreach (Component c in x.components.ToArray())
                        if (!c.destroyed && c.awoken && c is MonoBehaviour) Call(c, "OnDestroy");
                if (g.destroyed) return;
                Transform p = g.transform.parentT;
                if (p != null) p.children.Remove(g.transform); else roots.Remove(g);
                g.transform.parentT = null;
                foreach (GameObject x in tree)
                {
                    foreach (Component c in x.components) c.destroyed = true;
                    x.destroyed = true;
                }
            }
            else if (o is Transform)
                Debug.LogError("Destroying the Transform component is not permitted: destroy the GameObject instead.");
            else if (o is Component c)
            {
                if (c.awoken && c is MonoBehaviour) Call(c, "OnDestroy");
                c.destroyed = true;
                c.go?.components.Remove(c);
            }
            else o.destroyed = true;
        }

        // ---- the frame ----
        static bool Runs(MonoBehaviour b) => !b.destroyed && b.started && b.enabled && b.go.activeInHierarchy;

        internal static void Frame()
        {
            frame++;
            // The step is the fixed Host.FrameTime times timeScale rather than measured wall-clock
            // time as in Unity, so runs repeat frame for frame.
            double dt = Host.FrameTime * Time.timeScale;
            time += dt;
            Time.deltaTime = (float)dt;
            Input.BeginFrame();
            WWW.WaitPending();

            MonoBehaviour[] bs = behaviours.ToArray();
            foreach (MonoBehaviour b in bs)
                if (!b.destroyed && !b.started && b.awoken && b.enabled && b.go.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            // FixedUpdate runs exactly once per frame and trigger checks run once after it,
            // whereas Unity calls FixedUpdate on its own fixed timestep, zero or several times in
            // one frame.
            foreach (MonoBehaviour b in bs) if (Runs(b)) Call(b, "FixedUpdate");
            Physics.Triggers();
            foreach (MonoBehaviour b in bs) if (Runs(b)) Call(b, "Update");

            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.go.activeInHierarchy) c.done = true;
                else if (Ready(c)) Step(c);
            }
            coroutines.RemoveAll(c => c.done);

            foreach (InvokeEntry i in invokes.ToArray())
            {
                if (!invokes.Contains(i)) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (time < i.due - Eps) continue;
                if (i.rate > 0f) i.due += i.rate; else invokes.Remove(i);
                if (!Call(i.owner, i.method)) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
            }

            foreach (KeyValuePair<Object, double> d in destroys.ToArray())
                if (d.Value <= time + Eps) { destroys.Remove(d); DestroyNow(d.Key); }
            behaviours.RemoveAll(b => b.destroyed);

            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                foreach (GameObject r in roots.ToArray()) if (!r.keepOnLoad) DestroyNow(r);
                behaviours.RemoveAll(b => b.destroyed);
                Application.loadedLevel = level;
                Host.SceneBuilder?.Invoke(level);
            }
        }

        internal static void Reset()
        {
            foreach (GameObject r in roots.ToArray()) DestroyNow(r);
            roots.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
            frame = 0; time = 0; pendingLevel = -1;
            Time.deltaTime = 0f; Time.timeScale = 1f;
            Application.loadedLevel = 0;
            Input.Reset();
            TouchScreenKeyboard.current = null;
            WWW.WaitPending();
            Resources.cache.Clear();
            Random.Reset();
            Physics.Reset();
        }
    }
}
