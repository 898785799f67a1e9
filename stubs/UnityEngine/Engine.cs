// Stand-in for the Unity engine's player loop: message dispatch, the fixed-step frame, coroutines, Invoke,
// deferred Destroy, Instantiate and scene switching. The host (example/) and the tests drive it with Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal IEnumerator routine;
        internal string methodName;
        internal object waitFor;
        internal float resumeTime;
        internal int resumeFrame;
        internal bool done, endOfFrame;
    }

    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float time, float rate)> invokes = new List<(MonoBehaviour, string, float, float)>();
        private static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        private static List<MonoBehaviour> pending = new List<MonoBehaviour>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static int deferDepth, buildingAssets, frameCount;
        private static bool inEndOfFrame;

        /// <summary>Count of errors logged (exceptions in game code included), for hosts and tests.</summary>
        public static int ErrorCount;
        public const float FrameStep = 1f / 60f;

        /// <summary>Clears every object, timer, scene and setting, as a fresh start of the player.</summary>
        public static void Reset(string dataPath)
        {
            foreach (var go in objects.ToList()) DestroyNow(go);
            objects.Clear(); invokes.Clear(); destroys.Clear(); pending.Clear();
            deferDepth = buildingAssets = frameCount = 0; ErrorCount = 0;
            Time.Reset(); Input.Reset(); Application.Reset(dataPath); PlayerPrefs.Reload();
            Resources.Reset(); SceneManager.Reset(); DG.Tweening.TweenManager.Clear();
            UnityDispatcher.Clear(); LGSDKJava.SdkState.Reset(); AudioListener.volume = 1f;
            // Each reset seeds the generator with 1, so random sequences repeat from run to run,
            // whereas Unity seeds it with a different value at each launch.
            Random.InitState(1);
        }

        /// <summary>Runs one frame of the fixed step.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.Advance();
            SceneManager.Progress();
            foreach (var b in Live().Where(b => !b.started && b.awoken && b.isActiveAndEnabled).ToList())
            {
                if (b.destroyed || !b.isActiveAndEnabled) continue;
                b.started = true;
                Send(b, "Start");
            }
            // FixedUpdate runs exactly once per frame here, whatever timeScale is. In Unity it
            // runs as many times as the scaled time allows, so it does not run at all while
            // timeScale is 0.
            Dispatch("FixedUpdate");
            Dispatch("Update");
            UnityDispatcher.RunPending();
            RunInvokes();
            RunCoroutines(false);
            DG.Tweening.TweenManager.Update(Time.deltaTime);
            Dispatch("LateUpdate");
            inEndOfFrame = true;
            RunCoroutines(true);
            inEndOfFrame = false;
            foreach (var d in destroys.Where(d => d.time <= Time.time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameStep - 1e-4);
            for (int i = 0; i < frames && !Application.quitRequested; i++) Frame();
        }

        internal static IEnumerable<MonoBehaviour> Live() =>
            objects.ToList().Where(g => !g.destroyed).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(b => !b.destroyed);

        internal static IEnumerable<Component> LiveComponents(Type type) =>
            objects.Where(g => !g.destroyed && g.activeInHierarchy)
                .SelectMany(g => g.components.Where(c => type.IsInstanceOfType(c) && !c.destroyed)).ToList();

        private static void Dispatch(string message)
        {
            foreach (var b in Live().Where(b => b.started && b.isActiveAndEnabled).ToList())
                if (!b.destroyed && b.isActiveAndEnabled) Send(b, message);
        }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[(type, name, args)] = m;
        }

        internal static void Send(MonoBehaviour b, string message)
        {
            var m = FindMethod(b.GetType(), message, 0);
            if (m != null) Guard(() => m.Invoke(b, null));
        }

        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            }
        }

        // ---- lifecycle ----
        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour b) || c.gameObject.isAsset) return;
            pending.Add(b);
            if (deferDepth == 0) Flush();
        }

        internal static void Flush()
        {
            var batch = pending; pending = new List<MonoBehaviour>();
            foreach (var b in batch) if (!b.destroyed && b.gameObject.activeInHierarchy) Activate(b);
        }

        internal static void Activate(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy && !b.onEnableSent)
            {
                b.onEnableSent = true;
                Send(b, "OnEnable");
            }
        }

        internal static void Deactivate(MonoBehaviour b)
        {
            if (!b.onEnableSent) return;
            b.onEnableSent = false;
            Send(b, "OnDisable");
        }

        /// <summary>Unity's serializer leaves public and [SerializeField] lists, arrays and strings empty, never null.</summary>
        internal static void EmptySerializedCollections(Component c)
        {
            for (var t = c.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsInitOnly || f.IsNotSerialized || f.GetValue(c) != null) continue;
                    if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
                    else if (f.FieldType == typeof(string)) f.SetValue(c, "");
                }
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            destroys.Add((obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            // Destroying a Transform on its own does nothing here, whereas Unity refuses it and
            // logs an error.
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToList()) Retire(c);
                go.destroyed = true;
                go.transform.parentTransform?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                Retire(c);
                c.gameObject.components.Remove(c);
            }
            else if (!(obj is Transform)) obj.destroyed = true;
        }

        private static void Retire(Component c)
        {
            // Retiring a behaviour sends OnDisable and stops its coroutines but sends no
            // OnDestroy. Unity sends OnDestroy to each destroyed MonoBehaviour whose Awake ran.
            if (c is MonoBehaviour b) { Deactivate(b); b.StopAllCoroutines(); }
            c.destroyed = true;
        }

        // ---- invoke ----
        internal static void AddInvoke(MonoBehaviour b, string method, float delay, float rate) => invokes.Add((b, method, Time.time + delay, rate));

        private static void RunInvokes()
        {
            foreach (var inv in invokes.ToList())
            {
                if (!invokes.Contains(inv) || inv.time > Time.time) continue;
                invokes.Remove(inv);
                if (inv.target.destroyed) continue;
                if (inv.rate >= 0) invokes.Add((inv.target, inv.method, inv.time + inv.rate, inv.rate));
                var m = FindMethod(inv.target.GetType(), inv.method, 0);
                if (m != null) Guard(() => m.Invoke(inv.target, null));
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, methodName = name };
            c.stack.Push(routine);
            owner.routines.Add(c);
            Step(c);
            return c;
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (var b in Live().Where(b => b.routines.Count > 0).ToList())
                foreach (var c in b.routines.ToList())
                    if (!c.done && !b.destroyed && Ready(c, endOfFrame)) Step(c);
        }

        private static bool Ready(Coroutine c, bool endOfFrame)
        {
            if (c.endOfFrame) return endOfFrame && c.resumeFrame <= frameCount;
            if (endOfFrame) return false;
            switch (c.waitFor)
            {
                case Coroutine inner: return inner.done;
                case AsyncOperation op: return op.isDone;
                default: return Time.time >= c.resumeTime && frameCount >= c.resumeFrame;
            }
        }

        private static void Step(Coroutine c)
        {
            c.waitFor = null; c.endOfFrame = false;
            while (!c.done)
            {
                bool moved = false;
                var top = c.stack.Peek();
                // An exception thrown by a nested enumerator is logged, and then the enumerator is
                // popped, so the one that yielded it resumes in the same step. In Unity, an
                // unhandled exception ends the whole coroutine.
                Guard(() => moved = top.MoveNext());
                if (c.done) break;
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; break; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.resumeFrame = frameCount + 1; c.resumeTime = 0;
                if (y is WaitForSeconds w) { c.resumeTime = Time.time + w.seconds; c.resumeFrame = frameCount; }
                else if (y is WaitForEndOfFrame) { c.endOfFrame = true; c.resumeFrame = inEndOfFrame ? frameCount + 1 : frameCount; }
                else if (y is Coroutine || y is AsyncOperation) c.waitFor = y;
                break;
            }
            if (c.done) c.owner.routines.Remove(c);
        }

        // ---- instantiate ----
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is Material m) return new Material(m);
            // Any object other than a Material, GameObject or Component comes back as the same
            // instance, whereas Unity's Instantiate makes a copy, for example of a
            // ScriptableObject.
            if (!(original is GameObject) && !(original is Component)) return original;
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var cloned = new List<Component>();
            deferDepth++;
            GameObject copy;
            try
            {
                copy = CloneNode(source, null, map, cloned);
                foreach (var c in cloned) Remap(c, map);
                copy.name = source.name + "(Clone)";
                if (parent != null) copy.transform.SetParent(parent, position.HasValue);
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
                if (parent != null && !position.HasValue)
                {
                    copy.transform.localPosition = source.transform.localPosition;
                    copy.transform.localRotation = source.transform.localRotation;
                }
            }
            finally { deferDepth--; }
            if (deferDepth == 0) Flush();
            return original is GameObject ? copy : map[original];
        }

        private static GameObject CloneNode(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> cloned)
        {
            var dst = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes)
            { tag = src.tag, layer = src.layer, activeFlag = src.activeFlag };
            var t = dst.transform;
            t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
            if (parent != null) { t.parentTransform = parent; parent.children.Add(t); }
            map[src] = dst; map[src.transform] = t;
            foreach (var c in src.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var copy = c.CloneFor(dst);
                dst.components.Add(copy);
                map[c] = copy;
                cloned.Add(copy);
                if (copy is MonoBehaviour b && !dst.isAsset) pending.Add(b);
            }
            foreach (var child in src.transform.children.Where(c => !c.destroyed).ToList()) CloneNode(child.gameObject, t, map, cloned);
            return dst;
        }

        private static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.DeclaringType == typeof(Transform)) continue;
                    object v = f.GetValue(c);
                    // Only references held directly in a field, or in an array or List field, are
                    // redirected to the copies. Unity also redirects references inside nested
                    // serialized objects.
                    if (v is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
                    else if (v is Array a)
                    {
                        var copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var me)) copy.SetValue(me, i);
                        f.SetValue(c, copy);
                    }
                    else if (v is IList list && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        var copy = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (var e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out var me) ? me : e);
                        f.SetValue(c, copy);
                    }
                }
        }

        /// <summary>Builds host objects (scenes or prefab assets) without sending messages until the batch is done.</summary>
        public static void Deferred(Action build)
        {
            deferDepth++;
            try { build(); }
            finally { deferDepth--; }
            if (deferDepth == 0) Flush();
        }

        internal static GameObject BuildAsset(Func<GameObject> build)
        {
            buildingAssets++;
            try { return build(); }
            finally { buildingAssets--; }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float timeScale = 1f;
        /// <summary>
        /// deltaTime is always the fixed step times timeScale rather than the measured frame time
        /// as in Unity. For example, at timeScale 0.5 each frame adds 1/120 s to time.
        /// </summary>
        internal static void Advance() { deltaTime = Engine.FrameStep * timeScale; time += deltaTime; }
        internal static void Reset() { deltaTime = 0; time = 0; timeScale = 1f; }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}
