// Stand-in for the Unity engine: the player loop. The host and the tests call Engine.Frame() once a
// frame; everything else here is what the engine classes share (scene objects, life cycle, coroutines,
// timed calls, trigger contacts, destroys at the end of the frame, copies of objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> s_kObjects = new List<GameObject>();
        static readonly List<Coroutine> s_kCoroutines = new List<Coroutine>();
        static readonly List<InvokeCall> s_kInvokes = new List<InvokeCall>();
        static readonly List<KeyValuePair<Object, float>> s_kDestroys = new List<KeyValuePair<Object, float>>();
        static HashSet<ValueTuple<Collider, Collider>> s_kContacts = new HashSet<ValueTuple<Collider, Collider>>();
        static readonly Dictionary<string, MethodInfo> s_kMethods = new Dictionary<string, MethodInfo>();
        static int s_iBuilding;

        class InvokeCall
        {
            public MonoBehaviour m_kOwner;
            public string m_sMethod;
            public float m_fDue;
            public float m_fRepeat;
        }

        /// <summary>One frame: time, input, Start, FixedUpdate, Update, coroutines, LateUpdate, trigger contacts,
        /// Invoke timers, end-of-frame coroutines, then the destroys asked for.</summary>
        public static void Frame()
        {
            Time.Advance();
            Input.NextFrame();
            int frame = Time.frameCount;
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (!mb.m_bStarted) CallStart(mb);
            // Unity runs FixedUpdate on a fixed timestep, so it can run zero or several times in
            // one frame; this stub calls it exactly once each frame, before Update, whatever the
            // time step.
            foreach (MonoBehaviour mb in LiveBehaviours())
                CallIfLive(mb, "FixedUpdate");
            foreach (MonoBehaviour mb in LiveBehaviours())
                CallIfLive(mb, "Update");
            ResumeCoroutines(false, frame);
            Animator.SendEvents();
            foreach (MonoBehaviour mb in LiveBehaviours())
                CallIfLive(mb, "LateUpdate");
            // Unity detects triggers in its physics step, next to FixedUpdate; this stub checks
            // contacts once per frame, after LateUpdate and after coroutines have resumed.
            TriggerContacts();
            RunInvokes();
            ResumeCoroutines(true, frame);
            RunDestroys();
        }

        // ---- scene objects -------------------------------------------------------------------

        internal static void Register(GameObject go)
        {
            s_kObjects.Add(go);
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in s_kObjects)
            {
                if (go.m_bDestroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.m_kComponents)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && !mb.m_bDestroyed && mb.m_bEnabled) list.Add(mb);
                }
            }
            return list;
        }

        internal static Object[] FindActive(Type type)
        {
            List<Object> list = new List<Object>();
            foreach (GameObject go in s_kObjects)
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) list.Add(go);
                foreach (Component c in go.m_kComponents)
                    if (!c.m_bDestroyed && type.IsInstanceOfType(c)) list.Add(c);
            }
            return list.ToArray();
        }

        internal static GameObject FindByName(string name)
        {
            if (name.IndexOf('/') >= 0)
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject go in s_kObjects)
                {
                    if (go.transform.parent != null || go.name != rootName || go.m_bDestroyed) continue;
                    Transform t = slash < 0 ? go.transform : go.transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in s_kObjects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        internal static void KeepOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go != null) go.transform.root.gameObject.m_bDontDestroyOnLoad = true;
        }

        /// <summary>The root objects of the scene that a scene load replaces.</summary>
        internal static List<GameObject> SceneRoots()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in s_kObjects)
                if (go.transform.parent == null && !go.m_bDontDestroyOnLoad && !go.m_bDestroyed) list.Add(go);
            return list;
        }

        // ---- life cycle ----------------------------------------------------------------------

        internal static Component AddComponent(GameObject go, Type type, bool live)
        {
            if (type == typeof(Transform))
                return go.transform;
            Component c = (Component)Activator.CreateInstance(type, true);
            InitSerialized(c, 0);
            c.m_kGameObject = go;
            go.m_kComponents.Add(c);
            if (live)
                RefreshOne(c);
            return c;
        }

        internal static void OnParentChanged(GameObject go)
        {
            Refresh(go);
        }

        /// <summary>Brings the scripts of go and its children in line with their active state:
        /// Awake once when first active, OnEnable/OnDisable as active-and-enabled changes.</summary>
        internal static void Refresh(GameObject go)
        {
            if (s_iBuilding > 0 || go.m_bDestroyed) return;
            foreach (Component c in go.m_kComponents.ToArray())
                RefreshOne(c);
            foreach (Transform child in go.transform.m_kChildren.ToArray())
                Refresh(child.gameObject);
        }

        internal static void RefreshOne(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || s_iBuilding > 0 || mb.m_bDestroyed) return;
            bool active = mb.gameObject.activeInHierarchy;
            if (active && !mb.m_bAwoken)
            {
                mb.m_bAwoken = true;
                Call(mb, "Awake");
            }
            bool want = mb.m_bEnabled && mb.gameObject.activeInHierarchy && !mb.m_bDestroyed;
            if (want && !mb.m_bOnEnabled)
            {
                mb.m_bOnEnabled = true;
                Call(mb, "OnEnable");
            }
            else if (!want && mb.m_bOnEnabled)
            {
                mb.m_bOnEnabled = false;
                Call(mb, "OnDisable");
            }
            if (!mb.gameObject.activeInHierarchy)
                StopCoroutines(mb, null, null, null);
        }

        static void CallStart(MonoBehaviour mb)
        {
            mb.m_bStarted = true;
            IEnumerator routine = Call(mb, "Start") as IEnumerator;
            if (routine != null)
                StartCoroutine(mb, routine, null);
        }

        static void CallIfLive(MonoBehaviour mb, string method)
        {
            if (mb.m_bDestroyed || !mb.isActiveAndEnabled) return;
            if (!mb.m_bStarted) CallStart(mb);
            if (mb.m_bDestroyed || !mb.isActiveAndEnabled) return;
            Call(mb, method);
        }

        /// <summary>A method of the script by name (public or private, in the class or a base class),
        /// taking no argument or one argument.</summary>
        static MethodInfo FindMethod(Type type, string name, bool oneArgument)
        {
            string key = type.AssemblyQualifiedName + ":" + name + ":" + oneArgument;
            MethodInfo found;
            if (s_kMethods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == 0 || (oneArgument && n == 1))
                    {
                        if (found == null || n == 1) found = m;
                    }
                }
            }
            s_kMethods[key] = found;
            return found;
        }

        static object Call(MonoBehaviour mb, string name)
        {
            return CallMethod(mb, name, null, false);
        }

        internal static object CallMethod(Component target, string name, object value, bool hasValue)
        {
            MethodInfo m = FindMethod(target.GetType(), name, hasValue);
            if (m == null) return null;
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 1 ? new object[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static void SendMessage(GameObject go, string name, object value, bool hasValue, bool broadcast)
        {
            foreach (Component c in go.m_kComponents.ToArray())
                if (c is MonoBehaviour && !c.m_bDestroyed)
                    CallMethod(c, name, value, hasValue);
            if (!broadcast) return;
            foreach (Transform child in go.transform.m_kChildren.ToArray())
                if (child.gameObject.activeInHierarchy)
                    SendMessage(child.gameObject, name, value, hasValue, true);
        }

        // ---- coroutines ----------------------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.m_kOwner = owner;
            co.m_kRoutine = routine;
            co.m_sMethodName = methodName;
            co.m_kStack.Push(routine);
            s_kCoroutines.Add(co);
            Step(co);
            return co;
        }

        /// <summary>Runs the coroutine up to its next wait.</summary>
        static void Step(Coroutine co)
        {
            co.m_kWait = null;
            while (!co.m_bDone)
            {
                if (co.m_kStack.Count == 0)
                {
                    Finish(co);
                    return;
                }
                IEnumerator top = co.m_kStack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(co);
                    return;
                }
                if (co.m_bDone) return;
                co.m_iYieldFrame = Time.frameCount;
                if (!moved)
                {
                    co.m_kStack.Pop();
                    if (co.m_kStack.Count == 0)
                    {
                        Finish(co);
                        return;
                    }
                    // The outer routine goes on at the next frame.
                    return;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    co.m_kStack.Push((IEnumerator)y);
                    continue;
                }
                WaitForSeconds wait = y as WaitForSeconds;
                if (wait != null)
                    co.m_fWaitUntil = Time.time + wait.m_fSeconds;
                co.m_kWait = y;
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.m_bDone = true;
            s_kCoroutines.Remove(co);
        }

        static bool Ready(Coroutine co, bool endOfFrame, int frame)
        {
            object w = co.m_kWait;
            if (w is WaitForEndOfFrame)
                return endOfFrame;
            if (endOfFrame)
                return false;
            // In this stub, WaitForFixedUpdate is handled like yield null, so the coroutine
            // resumes after the next Update; Unity resumes it after the next FixedUpdate instead.
            if (w == null || w is WaitForFixedUpdate)
                return co.m_iYieldFrame < frame;
            if (w is WaitForSeconds)
                return Time.time >= co.m_fWaitUntil;
            if (w is Coroutine)
                return ((Coroutine)w).m_bDone;
            if (w is WWW)
                return ((WWW)w).isDone;
            if (w is AsyncOperation)
                return ((AsyncOperation)w).isDone;
            return co.m_iYieldFrame < frame;
        }

        static void ResumeCoroutines(bool endOfFrame, int frame)
        {
            foreach (Coroutine co in s_kCoroutines.ToArray())
            {
                if (co.m_bDone) continue;
                if (co.m_kOwner.m_bDestroyed || !co.m_kOwner.gameObject.activeInHierarchy)
                {
                    Finish(co);
                    continue;
                }
                if (Ready(co, endOfFrame, frame))
                    Step(co);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine, Coroutine coroutine, string methodName)
        {
            foreach (Coroutine co in s_kCoroutines.ToArray())
            {
                if (!ReferenceEquals(co.m_kOwner, owner)) continue;
                if (routine != null && co.m_kRoutine != routine) continue;
                if (coroutine != null && co != coroutine) continue;
                if (methodName != null && co.m_sMethodName != methodName) continue;
                Finish(co);
            }
        }

        // ---- Invoke --------------------------------------------------------------------------

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            InvokeCall call = new InvokeCall();
            call.m_kOwner = owner;
            call.m_sMethod = method;
            call.m_fDue = Time.time + time;
            call.m_fRepeat = repeat;
            s_kInvokes.Add(call);
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_kInvokes.RemoveAll(c => ReferenceEquals(c.m_kOwner, owner) && (method == null || c.m_sMethod == method));
        }

        static void RunInvokes()
        {
            foreach (InvokeCall call in s_kInvokes.ToArray())
            {
                if (!s_kInvokes.Contains(call)) continue;
                if (call.m_kOwner.m_bDestroyed)
                {
                    s_kInvokes.Remove(call);
                    continue;
                }
                if (Time.time < call.m_fDue) continue;
                if (call.m_fRepeat > 0f)
                    call.m_fDue += call.m_fRepeat;
                else
                    s_kInvokes.Remove(call);
                Call(call.m_kOwner, call.m_sMethod);
            }
        }

        // ---- trigger contacts ----------------------------------------------------------------

        /// <summary>Enabled colliders of active objects whose world bounds begin to overlap call
        /// OnTriggerEnter on the scripts of both objects.</summary>
        static void TriggerContacts()
        {
            // Unity's trigger test needs a collider marked as a trigger and a Rigidbody on one
            // side, and it uses the colliders' real shapes. This stub checks for neither and
            // compares only axis-aligned world bounds, so two solid colliders whose boxes overlap
            // also count as a contact.
            List<Collider> colliders = new List<Collider>();
            List<Bounds> bounds = new List<Bounds>();
            foreach (GameObject go in s_kObjects)
            {
                if (go.m_bDestroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.m_kComponents)
                {
                    Collider col = c as Collider;
                    if (col != null && col.enabled && !col.m_bDestroyed)
                    {
                        colliders.Add(col);
                        bounds.Add(col.bounds);
                    }
                }
            }
            HashSet<ValueTuple<Collider, Collider>> now = new HashSet<ValueTuple<Collider, Collider>>();
            List<ValueTuple<Collider, Collider>> entered = new List<ValueTuple<Collider, Collider>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (!bounds[i].Intersects(bounds[j]) || SameBody(colliders[i].transform, colliders[j].transform)) continue;
                    ValueTuple<Collider, Collider> pair = new ValueTuple<Collider, Collider>(colliders[i], colliders[j]);
                    now.Add(pair);
                    if (!s_kContacts.Contains(pair)) entered.Add(pair);
                }
            }
            s_kContacts = now;
            // Unity sends OnTriggerStay and OnTriggerExit as well as OnTriggerEnter; this stub
            // only ever sends OnTriggerEnter, once, when a pair first starts to overlap.
            foreach (ValueTuple<Collider, Collider> pair in entered)
            {
                // A collider that an earlier contact of this frame switched off (a picked coin) touches no more.
                if (!pair.Item1.enabled || !pair.Item1.gameObject.activeInHierarchy || !pair.Item2.enabled || !pair.Item2.gameObject.activeInHierarchy) continue;
                SendTrigger(pair.Item1, pair.Item2, "OnTriggerEnter");
                SendTrigger(pair.Item2, pair.Item1, "OnTriggerEnter");
            }
        }

        /// <summary>Colliders of one object, or of an object and one under it, move as one body
        /// and do not touch each other.</summary>
        static bool SameBody(Transform a, Transform b)
        {
            for (Transform t = a; t != null; t = t.m_kParent)
                if (ReferenceEquals(t, b)) return true;
            for (Transform t = b; t != null; t = t.m_kParent)
                if (ReferenceEquals(t, a)) return true;
            return false;
        }

        static void SendTrigger(Collider self, Collider other, string method)
        {
            if (self.m_bDestroyed || self.gameObject.m_bDestroyed) return;
            foreach (Component c in self.gameObject.m_kComponents.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                // Unity sends trigger messages to disabled scripts too, and it runs an
                // OnTriggerEnter written as a coroutine. This stub skips scripts that are not
                // active and enabled. A coroutine-style OnTriggerEnter only returns its
                // IEnumerator here, and that IEnumerator is dropped without running.
                if (mb != null && !mb.m_bDestroyed && mb.isActiveAndEnabled && FindMethod(mb.GetType(), method, true) != null)
                    CallMethod(mb, method, other, true);
            }
        }

        // ---- destroy -------------------------------------------------------------------------

        internal static void QueueDestroy(Object obj, float delay)
        {
            if (obj == null) return;
            s_kDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            while (true)
            {
                int i = s_kDestroys.FindIndex(p => p.Value <= Time.time);
                if (i < 0) return;
                Object obj = s_kDestroys[i].Key;
                s_kDestroys.RemoveAt(i);
                DestroyNow(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                DestroyTree(go);
                if (go.transform.m_kParent != null)
                    go.transform.m_kParent.m_kChildren.Remove(go.transform);
                return;
            }
            Component c = obj as Component;
            if (c is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
                return;
            }
            if (c != null)
            {
                DestroyComponent(c);
                c.gameObject.m_kComponents.Remove(c);
                return;
            }
            obj.m_bDestroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            if (go.m_bDestroyed) return;
            foreach (Component c in go.m_kComponents.ToArray())
                if (!(c is Transform)) DestroyComponent(c);
            foreach (Transform child in go.transform.m_kChildren.ToArray())
                DestroyTree(child.gameObject);
            go.m_bDestroyed = true;
            go.transform.m_bDestroyed = true;
            s_kObjects.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_bDestroyed) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.m_bOnEnabled)
                {
                    mb.m_bOnEnabled = false;
                    Call(mb, "OnDisable");
                }
                if (mb.m_bAwoken)
                    Call(mb, "OnDestroy");
                StopCoroutines(mb, null, null, null);
                CancelInvoke(mb, null);
            }
            c.m_bDestroyed = true;
        }

        // ---- copies --------------------------------------------------------------------------

        internal static Object Clone(Object original, Transform parent, bool setPose, Vector3 position, Quaternion rotation)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject;
            if (source == null && original is Component)
                source = ((Component)original).gameObject;
            if (source == null)
                return original.CloneAsset();

            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            s_iBuilding++;
            GameObject copy;
            try
            {
                copy = CopyTree(source, map);
                copy.name = source.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    Component from = pair.Key as Component;
                    if (from != null && !(from is Transform))
                        CopyFields(from, (Component)pair.Value, map);
                }
                if (parent != null)
                    copy.transform.SetParent(parent, false);
                if (setPose)
                {
                    copy.transform.position = position;
                    copy.transform.rotation = rotation;
                }
            }
            finally
            {
                s_iBuilding--;
            }
            Refresh(copy);
            return original is GameObject ? copy : map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, true);
            copy.m_bActiveSelf = source.m_bActiveSelf;
            copy.layer = source.layer;
            copy.tag = source.tag;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.m_kComponents)
            {
                if (c is Transform || c.m_bDestroyed) continue;
                Component nc = AddComponent(copy, c.GetType(), false);
                map[c] = nc;
            }
            foreach (Transform child in source.transform.m_kChildren)
            {
                if (child.m_bDestroyed) continue;
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.m_kParent = copy.transform;
                copy.transform.m_kChildren.Add(childCopy.transform);
            }
            return copy;
        }

        static bool IsEngineType(Type t)
        {
            return t.Namespace != null && t.Namespace.StartsWith("UnityEngine", StringComparison.Ordinal);
        }

        /// <summary>The fields Unity keeps in a prefab or a copy: public or [SerializeField], not
        /// [NonSerialized], of a type Unity stores. The engine's own components keep all their fields.</summary>
        internal static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
            return IsSerializableType(f.FieldType);
        }

        static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            // A one-dimensional array or List<> passes as long as its element passes. So nested
            // containers such as int[][] or List<List<int>> count as serialized in this stub,
            // though Unity does not serialize them.
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return IsSerializableType(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || t.IsGenericType) return false;
            // Any struct passes here, with or without [Serializable]; Unity skips custom structs
            // that lack that attribute, so a copy made with this stub keeps such fields where
            // Unity would leave them at default.
            if (t.IsValueType) return true;
            return t.IsSerializable;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour) || t == typeof(Component) || t == typeof(Object) || t == typeof(Transform))
                    break;
                bool engine = IsEngineType(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (engine ? f.IsStatic : !IsSerializedField(f)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map, 0));
                }
            }
        }

        /// <summary>As Unity's serializer leaves a new script: serialized strings, arrays, lists and
        /// [Serializable] class fields that are still null start blank.</summary>
        internal static void InitSerialized(object target, int depth)
        {
            for (Type t = target.GetType(); t != null && t != typeof(object) && !IsEngineType(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerializedField(f) || f.GetValue(target) != null) continue;
                    Type ft = f.FieldType;
                    object value = null;
                    if (ft == typeof(string))
                        value = "";
                    else if (ft.IsArray)
                        value = Array.CreateInstance(ft.GetElementType(), 0);
                    else if (ft.IsGenericType)
                        value = Activator.CreateInstance(ft);
                    else if (ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && depth < 7 && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                    {
                        value = Activator.CreateInstance(ft, true);
                        InitSerialized(value, depth + 1);
                    }
                    if (value != null) f.SetValue(target, value);
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null) return null;
            Object o = value as Object;
            if (o != null)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string || depth > 8) return value;
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(Remap(array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value)
                    list.Add(Remap(item, map, depth + 1));
                return list;
            }
            if (t.IsValueType || !t.IsSerializable || IsEngineType(t)) return value;
            object clone;
            try
            {
                clone = Activator.CreateInstance(t, true);
            }
            catch (MissingMethodException)
            {
                clone = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            }
            for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (IsSerializedField(f)) f.SetValue(clone, Remap(f.GetValue(value), map, depth + 1));
            return clone;
        }

        internal static GameObject NewTemplate(string name)
        {
            GameObject go = new GameObject(name, false);
            go.m_bTemplate = true;
            return go;
        }

        internal static GameObject NewBlank(string name)
        {
            return new GameObject(name, false);
        }
    }
}
