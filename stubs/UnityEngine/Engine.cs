// Stand-in for the Unity engine's player loop: life-cycle calls, frames, coroutines, Instantiate and Destroy,
// and the prefab loader behind Resources.Load (views are JSON files under Resources/ beside the program).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<(Object obj, float t)> doomed = new List<(Object, float)>();
        static readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();
        internal static readonly List<Tween> tweens = new List<Tween>();
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Where Resources.Load reads from: the Resources folder beside the program.</summary>
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>Destroys every live object, so a new start begins from nothing.</summary>
        public static void Reset()
        {
            roots.Clear(); doomed.Clear(); tweens.Clear(); assets.Clear();
            Time.time = 0f;
        }

        public static IEnumerable<GameObject> Roots => roots.ToList();

        public static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.children.ToList())
                foreach (var g in Subtree(child.gameObject)) yield return g;
        }

        static IEnumerable<MonoBehaviour> Live() =>
            roots.ToList().SelectMany(Subtree).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>Finds the first active object named so, or ending in this path.</summary>
        public static GameObject FindActive(string nameOrPath) =>
            roots.ToList().SelectMany(Subtree).FirstOrDefault(g => g.activeInHierarchy && (g.name == nameOrPath || PathOf(g).EndsWith("/" + nameOrPath)));

        public static string PathOf(GameObject g) =>
            g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;

        internal static void Call(MonoBehaviour mb, string method)
        {
            for (var t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                // Only parameterless methods are looked up, and their return value is dropped. So
                // a Start or other message written as an IEnumerator never runs its body here,
                // while Unity would run it as a coroutine.
                var m = t.GetMethod(method, Any | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) { m.Invoke(mb, null); return; }
            }
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed) Call(mb, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            if (go.isAsset || go.destroyed) return;
            if (go.transform.parent == null) { if (!roots.Contains(go)) roots.Add(go); }
            else roots.Remove(go);
            bool now = go.activeInHierarchy;
            if (was == now) return;
            foreach (var g in Subtree(go).Where(g => g.activeInHierarchy == now && (now || Reached(g, go))).ToList())
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!mb.awoken) { if (now) Wake(mb); }
                    else if (mb.enabled) Call(mb, now ? "OnEnable" : "OnDisable");
                }
        }

        // Below a deactivated root, only the objects whose own flags were all on were active before.
        static bool Reached(GameObject g, GameObject top)
        {
            for (var t = g.transform; t != top.transform; t = t.parent) if (!t.gameObject.activeSelf) return false;
            return true;
        }

        /// <summary>Runs one frame: Start, Update, coroutines, tweens, then the destroys that fall due.</summary>
        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            var live = Live();
            foreach (var mb in live.Where(m => !m.started && Runs(m))) { mb.started = true; Call(mb, "Start"); }
            foreach (var mb in live.Where(m => m.started && Runs(m))) Call(mb, "Update");
            foreach (var mb in live.Where(Runs))
                foreach (var co in mb.routines.ToList())
                {
                    co.wait -= dt;
                    // A coroutine started by a Start or Update earlier in this same frame is
                    // stepped again at once, since its wait of 0 has already fallen to -dt. In
                    // Unity a yield return null resumes only in the next frame.
                    if (co.wait <= 0.0001f) co.Step();
                    if (co.done) mb.routines.Remove(co);
                }
            foreach (var tw in tweens.ToList()) tw.Advance(dt);
            var due = new List<Object>();
            for (int i = doomed.Count - 1; i >= 0; i--)
            {
                var (obj, t) = doomed[i];
                if (t - dt > 0.0001f) doomed[i] = (obj, t - dt);
                else { due.Add(obj); doomed.RemoveAt(i); }
            }
            foreach (var obj in due) DestroyNow(obj);
        }

        static bool Runs(MonoBehaviour m) => !m.destroyed && m.enabled && m.gameObject.activeInHierarchy;

        internal static void Destroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) doomed.Add((obj, t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            var go = obj as GameObject;
            var behaviours = go != null ? Subtree(go).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()
                : obj is MonoBehaviour one ? new List<MonoBehaviour> { one } : new List<MonoBehaviour>();
            foreach (var mb in behaviours.Where(m => m.awoken))
            {
                if (Runs(mb)) Call(mb, "OnDisable");
                Call(mb, "OnDestroy");
            }
            if (go == null)
            {
                var c = (Component)obj;
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            foreach (var g in Subtree(go).ToList())
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            go.transform.parentNode?.children.Remove(go.transform);
            roots.Remove(go);
        }

        // ---- Instantiate: a deep clone whose references inside the original point into the clone ----

        internal static T Clone<T>(T original, Transform parent) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            foreach (var g in Subtree(copy)) g.isAsset = false;
            if (parent != null) { copy.transform.parentNode = parent; parent.children.Add(copy.transform); }
            else roots.Add(copy);
            ActiveChanged(copy, false);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name, true, src.transform is RectTransform);
            if (!src.activeSelf) dst.SetActive(false);
            map[src] = dst;
            map[src.transform] = dst.transform;
            // Only scale and the RectTransform values are carried over, so localPosition stays at
            // its default. Unity's Instantiate keeps the original's local position.
            dst.transform.localScale = src.transform.localScale;
            if (src.transform is RectTransform a && dst.transform is RectTransform b)
            {
                b.anchoredPosition = a.anchoredPosition; b.offsetMin = a.offsetMin; b.offsetMax = a.offsetMax; b.sizeDelta = a.sizeDelta;
            }
            foreach (var c in src.components.Where(c => !(c is Transform)))
                map[c] = dst.AddComponent(c.GetType());
            foreach (var child in src.transform.children)
            {
                var cd = CopyTree(child.gameObject, map);
                cd.transform.parentNode = dst.transform;
                dst.transform.children.Add(cd.transform);
            }
            return dst;
        }

        /// <summary>
        /// Only public writable fields are copied, and only arrays get their own copy. A List or
        /// other class-typed field ends up shared by original and clone, and private fields marked
        /// for serialization are not copied. Unity's Instantiate gives the clone its own serialized
        /// copy of all of these.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
            foreach (var f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.IsInitOnly) continue;
                var v = f.GetValue(from);
                f.SetValue(to, Remap(v, map));
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case UnityEvent ev: return ev.CloneFor(x => (GameObject)Remap(x, map));
                case Array arr:
                    var copy = (Array)arr.Clone();
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                    return copy;
                default: return v;
            }
        }

        // ---- Resources.Load: view files as prefabs ----

        internal static object Load(string path, Type type)
        {
            var file = Path.Combine(ResourcesPath, path + ".json");
            if (type == typeof(TextAsset)) return File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } : null;
            if (!assets.TryGetValue(path, out var root))
            {
                if (!File.Exists(file)) return null;
                var binds = new List<(Component, JObject)>();
                root = Build(JObject.Parse(File.ReadAllText(file)), binds);
                assets[path] = root;
                foreach (var (c, json) in binds) Bind(c, json, root);
            }
            return As(root, type);
        }

        static object As(GameObject go, Type type) =>
            go == null ? null : type == typeof(GameObject) ? go : type.IsAssignableFrom(typeof(Transform)) && type != typeof(Object) ? go.transform
            : (object)go.GetComponent(type);

        static GameObject Build(JObject node, List<(Component, JObject)> binds)
        {
            var go = new GameObject((string)node["name"] ?? "GameObject", true, true);
            if (node["active"] != null && !(bool)node["active"]) go.SetActive(false);
            foreach (JObject comp in node["components"] ?? new JArray())
            {
                var typeName = (string)comp["type"];
                var type = FindType(typeName) ?? throw new InvalidOperationException("No component type " + typeName);
                var c = typeof(Transform).IsAssignableFrom(type) ? go.transform : go.AddComponent(type);
                binds.Add((c, comp));
            }
            foreach (JObject child in node["children"] ?? new JArray())
            {
                var cg = Build(child, binds);
                cg.transform.parentNode = go.transform;
                go.transform.children.Add(cg.transform);
            }
            return go;
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static Type FindType(string name)
        {
            if (!types.TryGetValue(name, out var t))
                types[name] = t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return Type.EmptyTypes; } })
                    .FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
            return t;
        }

        static void Bind(Component c, JObject json, GameObject root)
        {
            foreach (var prop in json.Properties().Where(p => p.Name != "type"))
            {
                if (prop.Name == "enabled") { ((Behaviour)c).enabled = (bool)prop.Value; continue; }
                var f = c.GetType().GetField(prop.Name, BindingFlags.Instance | BindingFlags.Public);
                var p = f == null ? c.GetType().GetProperty(prop.Name) : null;
                var type = f?.FieldType ?? p?.PropertyType ?? throw new InvalidOperationException(c.GetType().Name + " has no field " + prop.Name);
                var value = Convert(prop.Value, type, root);
                if (f != null) f.SetValue(c, value); else p.SetValue(c, value);
            }
        }

        static object Convert(JToken token, Type type, GameObject root)
        {
            if (typeof(UnityEvent).IsAssignableFrom(type))
            {
                var ev = (UnityEvent)Activator.CreateInstance(type);
                foreach (var call in token)
                    ev.AddPersistent(Lookup((string)call["target"] ?? "", root), (string)call["method"]);
                return ev;
            }
            if (type.IsArray && token is JArray list)
            {
                var el = type.GetElementType();
                var arr = Array.CreateInstance(el, list.Count);
                for (int i = 0; i < list.Count; i++) arr.SetValue(Convert(list[i], el, root), i);
                return arr;
            }
            // Each reference builds a new Sprite that carries only the name, so two fields naming
            // the same sprite hold different objects. In Unity both would point to the one sprite
            // asset.
            if (type == typeof(Sprite)) return new Sprite { name = (string)token };
            if (typeof(Object).IsAssignableFrom(type))
            {
                var s = (string)token;
                var go = s.StartsWith("@") ? (GameObject)Load(s.Substring(1), typeof(GameObject)) : Lookup(s, root);
                return As(go, type);
            }
            return token.ToObject(type);
        }

        static GameObject Lookup(string path, GameObject root) =>
            path == "" ? root : root.transform.Find(path)?.gameObject ?? throw new InvalidOperationException("No node " + path + " in " + root.name);
    }
}
