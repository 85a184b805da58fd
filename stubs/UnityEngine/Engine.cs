// Stand-in for the Unity engine's player loop: lifecycle, frames, coroutines, Invoke, SendMessage, Destroy, scenes and the blank placeholders for scene content that is not written.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
    public static class Engine {
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<(Object obj, float at)> toDestroy = new List<(Object, float)>();
        static readonly List<Action> posted = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<Component> pendingAwake;
        static string pendingScene;
        static float fixedTime;

        /// <summary>Names of the scenes in build order (index = build index).</summary>
        public static List<string> SceneNames = new List<string>();
        /// <summary>Builds the content of a scene by name (the host's scene lists).</summary>
        public static Action<string> SceneBuilder;
        /// <summary>Array lengths for serialized array fields, keyed "Type.field".</summary>
        public static Dictionary<string, int> ArrayLengths = new Dictionary<string, int>();
        /// <summary>How many children the scene gives the placeholder of a serialized field, keyed like ArrayLengths ("Type.field[]" for an array's elements).</summary>
        public static Dictionary<string, int> ChildCounts = new Dictionary<string, int>();
        /// <summary>Every exception the engine caught from the game's code.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static string ActiveScene = "";
        public static bool QuitRequested;

        public static void Post(Action action) { lock (posted) posted.Add(action); }

        // ---------------------------------------------------------------- registry
        internal static void Register(GameObject go) { objects.Add(go); }
        public static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed && !g.asset).ToList(); }

        internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive) {
            foreach (GameObject go in objects.ToList()) {
                if (go.destroyed || go.asset || (!includeInactive && !go.activeInHierarchy)) continue;
                if (type.IsInstanceOfType(go)) { yield return go; continue; }
                foreach (Component c in go.components.ToList())
                    if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        internal static GameObject FindGameObject(string name) {
            if (name.Contains("/")) {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (GameObject root in objects.Where(g => !g.destroyed && !g.asset && g.transform.parentValue == null && g.name == parts[0] && g.activeInHierarchy)) {
                    Transform t = root.transform.Find(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return objects.FirstOrDefault(g => !g.destroyed && !g.asset && g.name == name && g.activeInHierarchy);
        }

        // ---------------------------------------------------------------- lifecycle
        internal static MethodInfo FindMethod(Type type, string name) {
            lock (methods) {
                if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly).Where(x => x.Name == name && x.GetParameters().Length <= 1)
                        .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                methods[(type, name)] = m;
                return m;
            }
        }

        public static void LogException(Exception e) {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Exceptions.Add(e);
            Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static object Call(object target, string name, params object[] args) {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null) return null;
            try {
                ParameterInfo[] ps = m.GetParameters();
                object[] a = ps.Length == 0 ? null : new[] { args.Length > 0 ? args[0] : Type.Missing };
                object result = m.Invoke(target, a);
                if (result is IEnumerator e && target is MonoBehaviour mb) StartCoroutine(mb, e, name);
                return result;
            }
            catch (Exception e) { LogException(e); return null; }
        }
        public static void CallIfPresent(object target, string name, params object[] args) { Call(target, name, args); }

        internal static Component CreateComponent(Type type, GameObject go, bool fill = false) {
            if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract) throw new ArgumentException("AddComponent: " + type + " is not a component type");
            var c = (Component)RuntimeHelpers.GetUninitializedObject(type);
            c.gameObjectValue = go;
            go.components.Add(c);
            ConstructorInfo ctor = type.GetConstructor(AnyInstance, null, Type.EmptyTypes, null);
            try { ctor?.Invoke(c, null); } catch (Exception e) { LogException(e); }
            if (pendingAwake != null) { pendingAwake.Add(c); return c; }
            if (fill) FillSerialized(c, go, 0);
            if (go.activeInHierarchy) Awaken(c);
            return c;
        }

        static void Awaken(Component c) {
            if (c.awoken || c.destroyed) return;
            c.awoken = true;
            Call(c, "Awake");
            if (!c.destroyed && (!(c is Behaviour b) || b.enabledValue) && c.gameObjectValue.activeInHierarchy && !c.enabledCalled) {
                c.enabledCalled = true;
                Call(c, "OnEnable");
            }
        }

        internal static void HierarchyActiveChanged(GameObject go, bool active) {
            if (pendingAwake != null) return;
            if (active) Activate(go.transform); else Deactivate(go.transform);
        }
        static void Activate(Transform t) {
            GameObject go = t.gameObjectValue;
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList()) {
                if (!c.awoken) Awaken(c);
                else if (!c.enabledCalled && !c.destroyed && (!(c is Behaviour b) || b.enabledValue) && go.activeInHierarchy) { c.enabledCalled = true; Call(c, "OnEnable"); }
            }
            foreach (Transform child in t.children.ToList()) Activate(child);
        }
        static void Deactivate(Transform t) {
            GameObject go = t.gameObjectValue;
            foreach (Component c in go.components.ToList()) {
                if (c.enabledCalled) { c.enabledCalled = false; Call(c, "OnDisable"); }
                if (c is MonoBehaviour mb) StopAllCoroutines(mb);
            }
            foreach (Transform child in t.children.ToList()) Deactivate(child);
        }
        internal static void EnabledChanged(Behaviour b, bool value) {
            if (pendingAwake != null || !b.awoken || b.gameObjectValue == null || !b.gameObjectValue.activeInHierarchy) return;
            if (value && !b.enabledCalled) { b.enabledCalled = true; Call(b, "OnEnable"); }
            else if (!value && b.enabledCalled) { b.enabledCalled = false; Call(b, "OnDisable"); }
        }

        // ---------------------------------------------------------------- messages
        internal static void SendMessage(GameObject go, string methodName, object value, SendMessageOptions options) {
            bool received = false;
            if (go.activeInHierarchy) {
                foreach (Component c in go.components.ToList()) {
                    if (c.destroyed || !(c is MonoBehaviour)) continue;
                    MethodInfo m = FindMethod(c.GetType(), methodName);
                    if (m == null) continue;
                    received = true;
                    ParameterInfo[] ps = m.GetParameters();
                    object[] args = null;
                    // The argument is converted to the receiver's parameter type first, so the
                    // string "true" or "1" reaches a bool parameter as true and a name reaches an
                    // enum parameter as that member; Unity passes the argument unconverted.
                    if (ps.Length == 1) args = new[] { Convert(value, ps[0].ParameterType) };
                    try {
                        object result = m.Invoke(c, args);
                        if (result is IEnumerator e) StartCoroutine((MonoBehaviour)c, e, methodName);
                    }
                    catch (Exception e) { LogException(e); }
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static object Convert(object value, Type type) {
            if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            if (value is string s) {
                if (type.IsEnum) return Enum.Parse(type, s, true);
                if (type == typeof(bool)) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
                return System.Convert.ChangeType(s, type, System.Globalization.CultureInfo.InvariantCulture);
            }
            if (type.IsEnum) return Enum.ToObject(type, value);
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        // ---------------------------------------------------------------- coroutines
        sealed class Routine {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public IEnumerator root;
            public string method;
            public object wait;
            public float resumeAt;
            public int frame;
            public bool done;
            public Coroutine handle;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e, string method = null) {
            if (e == null) return null;
            if (owner.gameObjectValue == null || !owner.gameObjectValue.activeInHierarchy) {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var r = new Routine { owner = owner, root = e, method = method, handle = new Coroutine() };
            r.handle.isDone = () => r.done;
            r.stack.Push(e);
            routines.Add(r);
            Step(r);
            return r.handle;
        }

        static void Step(Routine r) {
            while (!r.done) {
                IEnumerator top = r.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { LogException(ex); Finish(r); return; }
                if (r.done) return;
                if (!moved) {
                    r.stack.Pop();
                    if (r.stack.Count == 0) { Finish(r); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.wait = y;
                r.frame = Time.frameCount;
                if (y is WaitForSeconds ws) r.resumeAt = Time.time + ws.seconds;
                return;
            }
        }

        static void Finish(Routine r) { r.done = true; routines.Remove(r); }

        static bool Ready(Routine r, string phase) {
            object w = r.wait;
            switch (w) {
                case WaitForEndOfFrame _: return phase == "end";
                case WaitForFixedUpdate _: return phase == "fixed";
                case WaitForSeconds _: return phase == "update" && Time.time >= r.resumeAt;
                case CustomYieldInstruction c: return phase == "update" && !c.keepWaiting;
                case Coroutine c: return phase == "update" && (c.isDone == null || c.isDone());
                case AsyncOperation a: return phase == "update" && a.isDone;
                default: return phase == "update" && Time.frameCount > r.frame;
            }
        }

        static void RunRoutines(string phase) {
            foreach (Routine r in routines.ToList()) {
                if (r.done) continue;
                if (r.owner.destroyed || r.owner.gameObjectValue == null || r.owner.gameObjectValue.destroyed) { Finish(r); continue; }
                bool ready;
                try { ready = Ready(r, phase); } catch (Exception e) { LogException(e); Finish(r); continue; }
                if (ready) Step(r);
            }
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator e) {
            foreach (Routine r in routines.Where(x => x.owner == (object)owner && x.root == e).ToList()) Finish(r);
        }
        internal static void StopCoroutine(MonoBehaviour owner, string method) {
            foreach (Routine r in routines.Where(x => x.owner == (object)owner && x.method == method).ToList()) Finish(r);
        }
        internal static void StopAllCoroutines(MonoBehaviour owner) {
            foreach (Routine r in routines.Where(x => x.owner == (object)owner).ToList()) Finish(r);
        }

        // ---------------------------------------------------------------- Invoke
        sealed class InvokeEntry { public MonoBehaviour owner; public string method; public float at; public float repeat; }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat) {
            invokes.Add(new InvokeEntry { owner = owner, method = method, at = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method) {
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }
        static void RunInvokes() {
            foreach (InvokeEntry i in invokes.OrderBy(x => x.at).ToList()) {
                if (!invokes.Contains(i) || Time.time < i.at) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
                if (FindMethod(i.owner.GetType(), i.method) == null) { Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called."); continue; }
                Call(i.owner, i.method);
            }
        }

        // ---------------------------------------------------------------- Destroy
        internal static void ScheduleDestroy(Object obj, float t) { toDestroy.Add((obj, Time.time + t)); }

        internal static void DestroyNow(Object obj) {
            if (obj == null) return;
            if (obj is GameObject go) {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObjectValue);
                foreach (Component c in go.components.ToList()) DestroyComponent(c);
                go.destroyed = true;
                if (go.transform.parentValue != null) go.transform.parentValue.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Transform t) DestroyNow(t.gameObjectValue);
            else if (obj is Component c) { DestroyComponent(c); c.gameObjectValue?.components.Remove(c); }
            else obj.destroyed = true;
        }
        static void DestroyComponent(Component c) {
            if (c.destroyed) return;
            if (c.enabledCalled) { c.enabledCalled = false; Call(c, "OnDisable"); }
            if (c.awoken) Call(c, "OnDestroy");
            c.destroyed = true;
            if (c is MonoBehaviour mb) { StopAllCoroutines(mb); CancelInvoke(mb, null); }
        }

        // ---------------------------------------------------------------- Instantiate
        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static int nextCloneId = 1 << 24;

        // place, if given, sets the copy's position and rotation before it wakes, as Unity's Instantiate does.
        internal static Object Clone(Object original, Transform parent, Action<Transform> place = null) {
            if (original is GameObject g) {
                var map = new Dictionary<object, object>();
                GameObject copy = CloneTree(g, parent, map, true);
                place?.Invoke(copy.transform);
                foreach (object o in map.Values.ToList()) if (o is Component c && !(c is Transform)) Remap(c, map);
                if (copy.activeInHierarchy && pendingAwake == null) Activate(copy.transform);
                else if (pendingAwake != null) foreach (object o in map.Values) if (o is Component c && !(c is Transform)) pendingAwake.Add(c);
                return copy;
            }
            if (original is Component comp) {
                var go = (GameObject)Clone(comp.gameObjectValue, parent, place);
                int index = comp.gameObjectValue.components.IndexOf(comp);
                return go.components[index];
            }
            // An asset is copied with MemberwiseClone, so its arrays, lists and nested objects
            // stay shared with the original, whereas Unity's Instantiate of an asset copies its
            // serialized data.
            var asset = (Object)memberwiseClone.Invoke(original, null);
            asset.id = ++nextCloneId;
            asset.name = original.name + "(Clone)";
            return asset;
        }

        static GameObject CloneTree(GameObject g, Transform parent, Dictionary<object, object> map, bool top) {
            var copy = new GameObject(top ? g.name + "(Clone)" : g.name);
            copy.activeSelfValue = g.activeSelfValue;
            copy.placeholder = g.placeholder;
            copy.tag = g.tag;
            copy.layer = g.layer;
            map[g] = copy;
            map[g.transform] = copy.transform;
            if (parent != null) copy.transform.SetParent(parent, false);
            copy.transform.localPosition = g.transform.localPosition;
            copy.transform.localRotation = g.transform.localRotation;
            copy.transform.localScale = g.transform.localScale;
            if (g.transform is RectTransform rs && copy.transform is RectTransform rd) { rd.sizeDelta = rs.sizeDelta; rd.anchorMin = rs.anchorMin; rd.anchorMax = rs.anchorMax; rd.pivot = rs.pivot; }
            foreach (Component c in g.components) {
                if (c is Transform || c.destroyed) continue;
                // MemberwiseClone copies every field, so a field that is not serialized keeps the
                // original's value in the copy; Unity's Instantiate copies only serialized fields
                // and leaves the rest as a new instance would have them.
                var cc = (Component)memberwiseClone.Invoke(c, null);
                cc.id = ++nextCloneId;
                cc.gameObjectValue = copy;
                cc.awoken = cc.started = cc.enabledCalled = false;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in g.transform.children.ToList()) CloneTree(child.gameObjectValue, copy.transform, map, false);
            return copy;
        }

        // Serialized data is copied deeply, as Unity does; references into the cloned hierarchy point at the copies.
        static void Remap(object c, Dictionary<object, object> map, int depth = 0) {
            if (depth > 6) return;
            Type stop = c is MonoBehaviour ? typeof(MonoBehaviour) : c is Component ? typeof(Component) : typeof(object);
            for (Type t = c.GetType(); t != null && t != stop; t = t.BaseType) {
                foreach (FieldInfo f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly)) {
                    if (f.IsStatic || f.IsLiteral) continue;
                    f.SetValue(c, CopyValue(f.GetValue(c), map, depth, IsSerialized(f)));
                }
            }
        }

        static object CopyValue(object v, Dictionary<object, object> map, int depth, bool serialized) {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out object mapped) ? mapped : v;
            if (!serialized) return v;
            if (v is Array a && a.Rank == 1) {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), map, depth + 1, true), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>)) {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in list) copy.Add(CopyValue(e, map, depth + 1, true));
                return copy;
            }
            if (IsSerializableClass(v.GetType())) {
                object copy = memberwiseClone.Invoke(v, null);
                Remap(copy, map, depth + 1);
                return copy;
            }
            return v;
        }

        // ---------------------------------------------------------------- scenes and placeholders
        public static void LoadScene(string name) { pendingScene = name; }

        /// <summary>Unloads what was not kept and builds the named scene now.</summary>
        public static void LoadSceneNow(string name) {
            pendingScene = null;
            foreach (GameObject go in objects.ToList()) {
                if (go.destroyed || go.asset || go.transform.parentValue != null) continue;
                if (!Kept(go)) DestroyNow(go);
            }
            ActiveScene = name;
            Console.WriteLine("[scene " + name + "]");
            BuildScene(() => SceneBuilder?.Invoke(name));
        }

        /// <summary>
        /// As in Unity, a root marked to survive loads is kept; a placeholder root is also kept
        /// when its owner's root is, following owners through at most 16 links.
        /// </summary>
        static bool Kept(GameObject go) {
            for (int depth = 0; go != null && depth < 16; depth++) {
                GameObject root = go.transform.root.gameObjectValue;
                if (root.dontDestroy) return true;
                go = root.placeholderOwner;
            }
            return false;
        }

        /// <summary>Runs build with Awake held back, gives null serialized fields their placeholders, then wakes what was built.</summary>
        public static void BuildScene(Action build) {
            var outer = pendingAwake;
            pendingAwake = new List<Component>();
            try {
                build();
                for (int i = 0; i < pendingAwake.Count; i++) {
                    Component c = pendingAwake[i];
                    if (!(c is Transform)) FillSerialized(c, c.gameObjectValue, 0);
                }
            }
            finally {
                List<Component> built = pendingAwake;
                pendingAwake = outer;
                if (outer != null) outer.AddRange(built);
                else foreach (Component c in built) if (!c.destroyed && c.gameObjectValue.activeInHierarchy) Awaken(c);
            }
        }

        static bool IsEngineType(Type t) { return t.Assembly == typeof(Engine).Assembly; }

        static bool IsSerialized(FieldInfo f) {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
            if (f.Name.Contains("<")) return false;
            return f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
        }

        internal static void FillSerialized(object target, GameObject owner, int depth) {
            if (depth > 4 || target == null) return;
            Type stop = target is Component ? (target is MonoBehaviour ? typeof(MonoBehaviour) : typeof(Component)) : typeof(object);
            if (IsEngineType(target.GetType()) && target is Component) return;
            for (Type t = target.GetType(); t != null && t != stop && t != typeof(Object); t = t.BaseType) {
                foreach (FieldInfo f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly)) {
                    if (!IsSerialized(f)) continue;
                    object v = f.GetValue(target);
                    Type ft = f.FieldType;
                    try {
                        if (v == null) {
                            v = Blank(ft, f.Name, t.Name + "." + f.Name, owner, depth);
                            if (v != null) f.SetValue(target, v);
                        }
                        else if (v is Array a && !typeof(Object).IsAssignableFrom(ft.GetElementType())) {
                            foreach (object e in a) if (e != null && IsSerializableClass(e.GetType())) FillSerialized(e, owner, depth + 1);
                        }
                        else if (!(v is Object) && !(v is string) && IsSerializableClass(ft)) FillSerialized(v, owner, depth + 1);
                        // An asset the scene was handed (a ScriptableObject) holds its content too.
                        else if (v is ScriptableObject so && !IsEngineType(so.GetType())) FillSerialized(so, owner, depth + 1);
                    }
                    catch (Exception e) { LogException(e); }
                }
            }
        }

        static bool IsSerializableClass(Type t) {
            return t.IsClass && !t.IsAbstract && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && t != typeof(string)
                && !typeof(Delegate).IsAssignableFrom(t) && !t.IsArray && !t.IsGenericType && t.GetConstructor(Type.EmptyTypes) != null;
        }

        static object Blank(Type ft, string fieldName, string key, GameObject owner, int depth) {
            if (ft == typeof(string)) return "";
            if (ft.IsArray) {
                Type et = ft.GetElementType();
                if (ft.GetArrayRank() != 1) return null;
                ArrayLengths.TryGetValue(key, out int n);
                Array a = Array.CreateInstance(et, n);
                for (int i = 0; i < n; i++) a.SetValue(Blank(et, fieldName + "_" + i, key + "[]", owner, depth), i);
                return a;
            }
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(ft);
            // Unity leaves a reference that the scene does not set as null; here it gets a made-up
            // object instead: an existing component of the game's own type if one is found, else a
            // new placeholder GameObject, component or asset, or null where none can be made.
            if (typeof(Object).IsAssignableFrom(ft)) {
                Object o = WithChildren(Placeholder(ft, fieldName, owner, depth), key);
                // The height on the screen that the scene list gives such a placeholder, "Type.field.y".
                if (o is Component pc && ArrayLengths.TryGetValue(key + ".y", out int y)) pc.transform.position = new Vector3(0f, y, 0f);
                return o;
            }
            if (IsSerializableClass(ft)) {
                object o = Activator.CreateInstance(ft);
                FillSerialized(o, owner, depth + 1);
                return o;
            }
            return null;
        }

        static Object Placeholder(Type ft, string name, GameObject owner, int depth) {
            if (ft == typeof(GameObject)) return NewPlaceholder(name, owner);
            if (typeof(Transform).IsAssignableFrom(ft)) return NewPlaceholder(name, owner).transform;
            if (typeof(Component).IsAssignableFrom(ft)) {
                if (!IsEngineType(ft)) {
                    Object existing = FindObjects(ft, true).FirstOrDefault() ?? pendingAwake?.FirstOrDefault(c => ft.IsInstanceOfType(c) && !c.destroyed);
                    if (existing != null) return existing;
                    // A singleton of the game's stands in a scene list of its own; another scene's never gets a copy.
                    if (IsSingleton(ft)) return null;
                }
                if (ft.IsAbstract || depth > 3) return null;
                GameObject go = NewPlaceholder(name, owner);
                return PlaceholderComponent(go, ft, depth + 1);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(ft)) {
                if (ft.IsAbstract) return null;
                var so = (ScriptableObject)RuntimeHelpers.GetUninitializedObject(ft);
                ft.GetConstructor(AnyInstance, null, Type.EmptyTypes, null)?.Invoke(so, null);
                so.name = name;
                FillSerialized(so, owner, depth + 1);
                Call(so, "Awake");
                Call(so, "OnEnable");
                return so;
            }
            if (ft.IsAbstract || ft.GetConstructor(AnyInstance, null, Type.EmptyTypes, null) == null) return null;
            var asset = (Object)Activator.CreateInstance(ft, true);
            asset.name = name;
            return asset;
        }

        static Object WithChildren(Object o, string key) {
            Transform t = o is GameObject go ? go.transform : (o as Component)?.transform;
            if (t != null && t.gameObjectValue.placeholder && ChildCounts.TryGetValue(key, out int n))
                while (t.children.Count < n) PlaceholderChild(t, t.gameObjectValue.name + "_" + t.children.Count);
            return o;
        }

        static bool IsSingleton(Type t) {
            const BindingFlags statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            return t.GetFields(statics).Any(f => f.FieldType == t) || t.GetProperties(statics).Any(p => p.PropertyType == t);
        }

        static GameObject NewPlaceholder(string name, GameObject owner) {
            var go = new GameObject(name) { placeholder = true, placeholderOwner = owner };
            return go;
        }

        internal static Component PlaceholderComponent(GameObject go, Type type, int depth = 0) {
            var c = (Component)RuntimeHelpers.GetUninitializedObject(type);
            c.gameObjectValue = go;
            go.components.Add(c);
            try { type.GetConstructor(AnyInstance, null, Type.EmptyTypes, null)?.Invoke(c, null); } catch (Exception e) { LogException(e); }
            if (pendingAwake != null) { pendingAwake.Add(c); return c; }
            FillSerialized(c, go, depth);
            if (go.activeInHierarchy) Awaken(c);
            return c;
        }

        internal static void PlaceholderParent(Transform child) {
            GameObject owner = child.gameObjectValue.placeholderOwner;
            var go = new GameObject(child.gameObjectValue.name + "_parent") { placeholder = true, placeholderOwner = owner };
            child.SetParent(go.transform, false);
        }

        internal static Transform PlaceholderChild(Transform parent, string name) {
            var go = new GameObject(name) { placeholder = true, placeholderOwner = parent.gameObjectValue };
            go.transform.SetParent(parent, false);
            return go.transform;
        }

        // ---------------------------------------------------------------- frames
        public static float FrameTime = 1f / 30f;

        /// <summary>Runs one frame of the player loop.</summary>
        public static void Frame() { Frame(FrameTime); }
        public static void Frame(float dt) {
            List<Action> run;
            lock (posted) { run = posted.ToList(); posted.Clear(); }
            foreach (Action a in run) { try { a(); } catch (Exception e) { LogException(e); } }

            Time.Advance(dt);

            while (fixedTime + Time.fixedDeltaTime <= Time.time) {
                fixedTime += Time.fixedDeltaTime;
                ForEachLive(c => { if (c.started) Call(c, "FixedUpdate"); }, "FixedUpdate");
                Rigidbody2D.StepAll(Time.fixedDeltaTime);
                RunRoutines("fixed");
            }

            // Start runs after this frame's fixed steps, so a component that has just woken gets
            // its first FixedUpdate only in a later frame; Unity calls Start before the first
            // FixedUpdate.
            foreach (Component c in Updatable()) {
                if (c.started || c.destroyed || !IsRunning(c)) continue;
                c.started = true;
                Call(c, "Start");
            }
            ForEachLive(c => { if (c.started) Call(c, "Update"); }, "Update");
            RunRoutines("update");
            RunInvokes();
            ForEachLive(c => { if (c.started) Call(c, "LateUpdate"); }, "LateUpdate");
            Input.EndFrame();
            RunRoutines("end");

            foreach (var d in toDestroy.ToList()) {
                if (d.at > Time.time) continue;
                toDestroy.Remove(d);
                DestroyNow(d.obj);
            }
            PlayerPrefs.Flush();
            if (pendingScene != null) LoadSceneNow(pendingScene);
        }

        static bool IsRunning(Component c) {
            return c.awoken && !c.destroyed && c.gameObjectValue != null && c.gameObjectValue.activeInHierarchy && (!(c is Behaviour b) || b.enabledValue);
        }

        static IEnumerable<Component> Updatable() {
            foreach (GameObject go in objects.ToList()) {
                if (go.destroyed || go.asset || !go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToList()) if (!(c is Transform)) yield return c;
            }
        }

        static void ForEachLive(Action<Component> action, string method) {
            foreach (Component c in Updatable()) {
                if (!IsRunning(c) || FindMethod(c.GetType(), method) == null) continue;
                action(c);
            }
        }

        /// <summary>Sends a lifecycle message with one argument (e.g. OnApplicationFocus(true)) to every running component.</summary>
        public static void Broadcast(string method, object arg) {
            foreach (Component c in Updatable()) if (IsRunning(c) && FindMethod(c.GetType(), method) != null) Call(c, method, arg);
        }

        /// <summary>Quits the running game (OnDisable and OnDestroy, as Unity does on quit), forgets every object, routine and
        /// pending action, and starts a fresh clock (for tests).</summary>
        public static void Reset() {
            // No OnApplicationQuit message goes out before the components are destroyed, unlike a
            // Unity player's quit, which sends it first.
            foreach (GameObject go in objects.ToList()) { foreach (Component c in go.components.ToList()) DestroyComponent(c); go.destroyed = true; }
            objects.Clear(); routines.Clear(); invokes.Clear(); toDestroy.Clear();
            lock (posted) posted.Clear();
            Exceptions.Clear();
            pendingScene = null; pendingAwake = null; fixedTime = 0; ActiveScene = ""; QuitRequested = false;
            Time.ResetClock();
            PlayerPrefs.Reload();
        }
    }
}
