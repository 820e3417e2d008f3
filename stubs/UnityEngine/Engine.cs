// A plain stand-in for the engine, written from the game's calls: the world, its messages and its frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal class Invocation { public MonoBehaviour target; public string method; public double due; public float rate; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, double at)> pendingDestroy = new List<(Object, double)>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Animator animator, string parameter, string message, double at)> animationEvents = new List<(Animator, string, string, double)>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static double time;
        internal static float timeScale = 1f;
        internal static int frame, building, activeScene = -1, pendingLoad = -1;
        internal static bool inFrame, inFixed;
        const double Eps = 1e-6;

        // ---- messages: the first class up the chain that declares the name wins, whatever its access
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        static MethodInfo Find(Type type, string name, bool hasArg)
        {
            if (methods.TryGetValue((type, name, hasArg), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo[] all = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= (hasArg ? 1 : 0)).ToArray();
                if (all.Length == 0) continue;
                found = all.OrderByDescending(m => m.GetParameters().Length).First();
                break;
            }
            return methods[(type, name, hasArg)] = found;
        }

        internal static bool Call(MonoBehaviour b, string name, object arg = null, bool hasArg = false)
        {
            MethodInfo m = Find(b.GetType(), name, hasArg);
            if (m == null) return false;
            try
            {
                object r = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (r is IEnumerator e) StartCoroutine(b, e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return true;
        }

        internal static void Send(GameObject go, string name, object arg, bool hasArg, bool requireReceiver = true)
        {
            if (!go) return;
            bool received = false;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed) received |= Call(b, name, arg, hasArg);
            // A missing receiver is logged with plain Debug.Log here, unlike Unity, which logs it
            // as an error.
            if (!received && requireReceiver) Debug.Log("SendMessage " + name + " has no receiver!");
        }

        // ---- life: Awake/OnEnable when active in the hierarchy, OnDisable when not any more
        internal static void Sync(GameObject go)
        {
            if (building > 0 || go.destroyed) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed) continue;
                if (go.activeInHierarchy && !c.awoken) { c.awoken = true; if (c is MonoBehaviour m) Call(m, "Awake"); }
                if (c is not Behaviour b || c.destroyed) continue;
                bool on = b.enabled && go.activeInHierarchy && b.awoken;
                if (on && !b.enableSent) { b.enableSent = true; if (b is MonoBehaviour m) Call(m, "OnEnable"); }
                else if (!on && b.enableSent) { b.enableSent = false; if (b is MonoBehaviour m) Call(m, "OnDisable"); }
                if (!go.activeInHierarchy && b is MonoBehaviour mb)
                    foreach (Coroutine co in coroutines) if (co.owner == mb) co.stopped = true;
            }
            foreach (Transform t in go.transform.children.ToArray()) Sync(t.gameObject);
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject go)
            {
                go.transform.parent?.children.Remove(go.transform);
                List<GameObject> tree = new List<GameObject>();
                Collect(go, tree);
                foreach (GameObject g in tree)
                    foreach (Component c in g.components.ToArray()) Disable(c);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components) c.destroyed = true;
                    g.destroyed = true;
                    objects.Remove(g);
                }
            }
            else if (o is Component c)
            {
                // Destroying a Transform is ignored silently here. Unity also keeps the Transform,
                // but it logs an error.
                if (c is Transform) return;
                Disable(c);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }
        static void Collect(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform t in go.transform.children) Collect(t.gameObject, into);
        }
        static void Disable(Component c)
        {
            if (c is Behaviour b && b.enableSent && !c.destroyed) { b.enableSent = false; if (b is MonoBehaviour m) Call(m, "OnDisable"); }
        }

        // ---- Instantiate: a deep copy of the hierarchy, references into it pointing at the copy
        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static readonly object Skip = new object();

        internal static Object Clone(Object original, Transform parent, (Vector3 position, Quaternion rotation)? at)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is not GameObject && original is not Component)
            {
                // Objects that are neither a GameObject nor a Component are copied shallowly, so
                // their arrays, lists and other reference fields stay shared with the original.
                // Unity's Instantiate copies the serialized data instead.
                Object copy = (Object)memberwiseClone.Invoke(original, null);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<(Component from, Component to)> pairs = new List<(Component, Component)>();
            GameObject root = CloneTree(source, map, pairs);
            root.name = source.name + "(Clone)";
            foreach ((Component from, Component to) in pairs)
                for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                        object v = CopyValue(f.GetValue(from), map);
                        if (v != Skip) f.SetValue(to, v);
                    }
            if (parent) root.transform.Attach(parent);
            if (at.HasValue) { root.transform.position = at.Value.position; root.transform.rotation = at.Value.rotation; }
            Sync(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject s, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            GameObject d = new GameObject(s.name) { tag = s.tag, layer = s.layer };
            d.SetActiveRaw(s.activeSelf);
            map[s] = d;
            map[s.transform] = d.transform;
            d.transform.localPosition = s.transform.localPosition;
            d.transform.localRotation = s.transform.localRotation;
            foreach (Component c in s.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = d.AddRaw(c.GetType());
                if (c is Behaviour b) ((Behaviour)n).SetEnabledRaw(b.enabled);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (Transform child in s.transform.children) CloneTree(child.gameObject, map, pairs).transform.Attach(d.transform);
            return d;
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v is null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            Type t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { object e = CopyValue(a.GetValue(i), map); if (e != Skip) copy.SetValue(e, i); }
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) { object c = CopyValue(e, map); copy.Add(c == Skip ? null : c); }
                return copy;
            }
            if (!t.IsDefined(typeof(SerializableAttribute), false) || typeof(Delegate).IsAssignableFrom(t)) return Skip;
            object clone = memberwiseClone.Invoke(v, null);
            for (Type k = t; k != null && k != typeof(object); k = k.BaseType)
                foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object e = CopyValue(f.GetValue(v), map);
                    f.SetValue(clone, e == Skip ? null : e);
                }
            return clone;
        }

        // ---- coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            if (Step(co)) coroutines.Add(co);
            return co;
        }
        static bool Step(Coroutine co)
        {
            try { if (!co.routine.MoveNext()) return false; }
            catch (Exception e) { Debug.LogException(e); return false; }
            co.yieldFrame = frame;
            // Only WaitForSeconds delays the resume; any other yielded value resumes on the next
            // frame. This includes a nested coroutine or IEnumerator, unlike Unity, where yielding
            // a coroutine waits until it has finished.
            co.resumeAt = co.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
            return true;
        }

        // ---- the frame
        static bool Live(MonoBehaviour b) => !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components) if (c is MonoBehaviour b) list.Add(b);
            return list;
        }
        static void Start(MonoBehaviour b)
        {
            if (b.started || !Live(b)) return;
            b.started = true;
            Call(b, "Start");
        }

        internal static void RunFrame()
        {
            inFrame = true;
            frame++;
            Input.NewFrame();
            foreach (MonoBehaviour b in Behaviours()) Start(b);
            if (timeScale > 0f)
            {
                inFixed = true;
                // FixedUpdate and one physics step run exactly once per frame while timeScale is
                // above zero. Unity instead runs as many fixed steps as the elapsed game time
                // calls for, which may be none or several.
                foreach (MonoBehaviour b in Behaviours()) if (Live(b) && b.started) Call(b, "FixedUpdate");
                Physics2D.Step(Time.fixedDeltaTime);
                inFixed = false;
            }
            // Game time always advances by 0.02 seconds times timeScale per frame, unlike Unity,
            // where it follows the real frame duration.
            time += 0.02 * timeScale;
            foreach (MonoBehaviour b in Behaviours()) { Start(b); if (Live(b)) Call(b, "Update"); }

            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.stopped || co.owner.destroyed) { coroutines.Remove(co); continue; }
                if (co.yieldFrame < frame && time + Eps >= co.resumeAt && !Step(co)) coroutines.Remove(co);
            }
            foreach (Invocation inv in invokes.ToArray())
            {
                if (inv.target.destroyed) { invokes.Remove(inv); continue; }
                if (time + Eps < inv.due) continue;
                if (inv.rate > 0f) inv.due += inv.rate; else invokes.Remove(inv);
                Call(inv.target, inv.method);
            }
            foreach (var ev in animationEvents.ToArray())
            {
                if (time + Eps < ev.at) continue;
                animationEvents.Remove(ev);
                if (ev.animator && ev.animator.gameObject.activeInHierarchy) Send(ev.animator.gameObject, ev.message, null, false);
            }
            for (int round = 0; round < 10; round++)
            {
                var due = pendingDestroy.Where(d => time + Eps >= d.at).ToList();
                if (due.Count == 0) break;
                foreach (var d in due) { pendingDestroy.Remove(d); DestroyNow(d.obj); }
            }
            inFrame = false;
            if (pendingLoad >= 0) { int i = pendingLoad; pendingLoad = -1; LoadScene(i); }
        }

        // ---- scenes
        internal static void LoadScene(int index)
        {
            if (index < 0 || index >= scenes.Count) { Debug.Log("Scene with build index " + index + " couldn't be loaded: not registered"); return; }
            if (inFrame) { pendingLoad = index; return; }
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent is null && !go.keep) DestroyNow(go);
            activeScene = index;
            building++;
            try { scenes[index].build(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { building--; }
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent is null) Sync(go);
        }

        internal static void Reset()
        {
            for (int round = 0; round < 10 && objects.Count > 0; round++)
                foreach (GameObject go in objects.ToArray()) if (go.transform.parent is null) DestroyNow(go);
            objects.Clear();
            pendingDestroy.Clear(); invokes.Clear(); coroutines.Clear(); animationEvents.Clear(); scenes.Clear();
            time = 0; timeScale = 1f; frame = 0; building = 0; activeScene = -1; pendingLoad = -1; inFrame = inFixed = false;
            Input.Reset();
            Physics2D.Reset();
            PlayerPrefs.Clear();
            Screen.Reset();
            Random.InitState(0);
        }
    }
}
