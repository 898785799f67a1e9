// Stand-in for Unity's services and plain components: Debug, PlayerPrefs (kept in a file), Resources (text from
// the game's Resources folder, the rest from what the host registers), JsonUtility, Application, Input and
// Screen (set by the host), box-collider Physics, and state-only Camera, Renderer, Material, particles, Animator
// and audio.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>Every logged line goes here as well as to standard output (hosts and tests read it).</summary>
        public static event Action<string> Logged;
        public static void Log(object message) => Write(message?.ToString() ?? "Null");
        public static void Log(object message, Object context) => Log(message);
        public static void LogError(object message) { Engine.ErrorCount++; Write("ERROR: " + message); }
        public static void LogError(object message, Object context) => LogError(message);
        /// <summary>
        /// Draws nothing; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        private static void Write(string line) { Console.WriteLine(line); Logged?.Invoke(line); }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        internal static void Reload()
        {
            values = File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();
        }
        private static Dictionary<string, string> Values { get { if (values == null) Reload(); return values; } }
        /// <summary>
        /// Every set rewrites the whole file at once, whereas Unity keeps changes in memory until
        /// PlayerPrefs.Save or a normal quit.
        /// </summary>
        private static void Set(string key, string value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && v.StartsWith("i:") ? int.Parse(v.Substring(2)) : defaultValue;
        public static string GetString(string key, string defaultValue = "") =>
            Values.TryGetValue(key, out var v) && v.StartsWith("s:") ? v.Substring(2) : defaultValue;
        public static void SetInt(string key, int value) => Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, "s:" + value);
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    /// <summary>Reads JSON into a [Serializable] class's public fields.</summary>
    public static class JsonUtility
    {
        /// <summary>
        /// Public properties are filled here too, which Unity's JsonUtility ignores, and private
        /// fields marked [SerializeField] stay unset, which Unity's fills.
        /// </summary>
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Func<Object>> providers = new Dictionary<string, Func<Object>>();
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        /// <summary>Folder of the game's text assets (copied beside the program from src/Resources).</summary>
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>Host side: the asset that Load returns for this path (a prefab is built once, as an asset).</summary>
        public static void Register(string path, Func<Object> provider) => providers[path] = provider;
        public static void RegisterPrefab(string path, Func<GameObject> build) => Register(path, () => Engine.BuildAsset(build));
        internal static void Reset() => loaded.Clear();

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out var asset)) return asset;
            if (providers.TryGetValue(path, out var provider)) asset = provider();
            else
            {
                var file = new[] { ".xml", ".txt", ".json" }.Select(e => Path.Combine(Root, path + e)).FirstOrDefault(File.Exists);
                if (file != null) asset = new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            if (asset != null) { asset.name = asset.name == "" ? Path.GetFileName(path) : asset.name; loaded[path] = asset; }
            return asset;
        }
        public static Object Load(string path, Type systemTypeInstance) { var a = Load(path); return systemTypeInstance.IsInstanceOfType(a) ? a : null; }
        public static T Load<T>(string path) where T : Object => Load(path) as T;
        /// <summary>
        /// Completes before returning, whereas Unity loads over later frames.
        /// </summary>
        public static ResourceRequest LoadAsync(string path) => new ResourceRequest { asset = Load(path), isDone = true, progress = 1 };
        /// <summary>
        /// Releases nothing and keeps the loaded cache, unlike Unity, which unloads assets nothing
        /// references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true, progress = 1 };
    }

    public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English }

    public static class Application
    {
        public static string persistentDataPath { get; private set; } = Path.Combine(Path.GetTempPath(), "spacerace");
        public static bool quitRequested { get; private set; }
        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentUICulture.Name.StartsWith("zh") || (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("zh")
                ? SystemLanguage.ChineseSimplified : SystemLanguage.English;
        internal static void Reset(string dataPath) { persistentDataPath = dataPath; quitRequested = false; }
        public static void Quit() { Debug.Log("Application.Quit"); quitRequested = true; }
        /// <summary>
        /// Only logs the address; Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended }
    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }
    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>Host side: the touches, released keys and mouse state of the current frame.</summary>
        public static readonly List<Touch> touches = new List<Touch>();
        public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        public static bool mouseUp;
        public static Vector3 acceleration;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
        /// <summary>
        /// Only the left button is seen here; Unity also reports the right and middle buttons (1
        /// and 2).
        /// </summary>
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        internal static void Reset() { touches.Clear(); keysUp.Clear(); mouseUp = false; acceleration = Vector3.zero; }
    }

    public static class Screen
    {
        public static int width = 1080, height = 1920;
    }

    public static class LayerMask
    {
        /// <summary>
        /// A fixed table of two layer names; Unity reads the names set in its tag manager, and
        /// likewise returns -1 for one it doesn't know.
        /// </summary>
        public static int NameToLayer(string layerName) => layerName == "Default" ? 0 : layerName == "Powerup" ? 9 : -1;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        internal virtual (Vector3 min, Vector3 max) Bounds()
        {
            var half = Vector3.Scale(transform.lossyScale, new Vector3(0.5f, 0.5f, 0.5f));
            half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
            return (transform.position - half, transform.position + half);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero, size = Vector3.one;
        internal override (Vector3 min, Vector3 max) Bounds()
        {
            // Extents are not rotated, so a rotated box is tested as if aligned to the world axes,
            // unlike Unity's oriented box collider.
            var half = Vector3.Scale(transform.lossyScale, size * 0.5f);
            half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
            var c = transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, center);
            return (c - half, c + half);
        }
    }

    /// <summary>Casts against axis-aligned collider boxes; a collider holding the cast's start is skipped, as in Unity.</summary>
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) =>
            SphereCast(origin, 0, direction, out hitInfo, maxDistance);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) =>
            SphereCast(ray.origin, 0, ray.direction, out hitInfo, maxDistance);

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            var dir = direction.normalized;
            float best = float.MaxValue;
            foreach (var c in Engine.LiveComponents(typeof(Collider)).Cast<Collider>())
            {
                if (!c.enabled) continue;
                var (min, max) = c.Bounds();
                var r = new Vector3(radius, radius, radius);
                // Growing the box by the radius on each side squares off its edges and corners, so
                // near them a hit can come earlier than for Unity's true sphere sweep.
                min -= r; max += r;
                if (Inside(origin, min, max)) continue;
                float? t = Enter(origin, dir, min, max);
                if (t.HasValue && t.Value <= maxDistance && t.Value < best)
                {
                    best = t.Value;
                    hitInfo = new RaycastHit { collider = c, point = origin + dir * (t.Value + radius) };
                }
            }
            return hitInfo.collider != null;
        }

        private static bool Inside(Vector3 p, Vector3 min, Vector3 max) =>
            p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;

        private static float? Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max)
        {
            float tmin = 0, tmax = float.MaxValue;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-8f) { if (os[i] < mins[i] || os[i] > maxs[i]) return null; continue; }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2)); tmax = Math.Min(tmax, Math.Max(t1, t2));
                if (tmin > tmax) return null;
            }
            return tmin;
        }
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public float aspect = 16f / 9f;
        /// <summary>A unit-high view plane: the screen's centre is the camera's axis, z the distance.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + transform.rotation *
            new Vector3((p.x - Screen.width / 2f) / Screen.height, (p.y - Screen.height / 2f) / Screen.height, p.z);
        public static Camera main => Engine.LiveComponents(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Material() { }
        public Material(Material source)
        {
            name = source.name; mainTextureOffset = source.mainTextureOffset;
            colors = new Dictionary<string, Color>(source.colors);
        }
        public void SetColor(string propertyName, Color value) => colors[propertyName] = value;
    }

    public class Renderer : Component
    {
        private Material instance;
        public Material sharedMaterial;
        public Material material
        {
            get
            {
                if (instance == null || instance != sharedMaterial) sharedMaterial = instance = new Material(sharedMaterial ?? new Material());
                return instance;
            }
            set => sharedMaterial = instance = value;
        }
        internal override Component CloneFor(GameObject owner)
        {
            var r = (Renderer)base.CloneFor(owner);
            r.instance = null;
            return r;
        }
    }
    public class MeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { public float lengthScale; }

    public class ParticleSystem : Component
    {
        private bool playing;
        public void Play() => playing = true;
        public void Stop() => playing = false;
    }

    public class Animator : Behaviour
    {
        private string state;
        public void Play(string stateName) => state = stateName;
    }

    public class AudioClip : Object { }
    public static class AudioListener { public static float volume = 1f; }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        public float spatialBlend;
        private bool playing;
        /// <summary>
        /// Only records that a clip is set; no sound is produced, unlike Unity's AudioSource.
        /// </summary>
        public void Play() => playing = clip != null;
        public void Stop() => playing = false;
    }

    public class TextMesh : Component { public string text = ""; }
    public class Canvas : Behaviour { public Camera worldCamera; }
    public class Sprite : Object { }

    /// <summary>
    /// Stand-in for Unity's bridge to Java: calls by method name go to the C# object or class that stands in
    /// for the Java side.
    /// </summary>
    public class AndroidJavaObject
    {
        internal readonly object target;
        internal readonly Type type;
        internal AndroidJavaObject(object target, Type type = null) { this.target = target; this.type = type ?? target.GetType(); }

        private object Invoke(string methodName, object instance, object[] args)
        {
            // The first method with this name and argument count is taken, without checking
            // argument types, whereas Unity picks the Java method whose signature fits the
            // arguments.
            var m = type.GetMethods().FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length && x.IsStatic == (instance == null))
                    ?? throw new MissingMethodException(type.Name, methodName);
            return m.Invoke(instance, args);
        }
        private static T Wrap<T>(object value) => typeof(T) == typeof(AndroidJavaObject) && value != null && !(value is AndroidJavaObject)
            ? (T)(object)new AndroidJavaObject(value) : (T)value;

        public void Call(string methodName, params object[] args) => Invoke(methodName, target, args);
        public T Call<T>(string methodName, params object[] args) => Wrap<T>(Invoke(methodName, target, args));
        public T CallStatic<T>(string methodName, params object[] args) => Wrap<T>(Invoke(methodName, null, args));
        public T Get<T>(string fieldName) => (T)type.GetField(fieldName).GetValue(target);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        internal AndroidJavaClass(Type javaSide) : base(null, javaSide) { }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;
        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }
        /// <summary>What the Java side calls: the C# method of that name.</summary>
        public virtual object Invoke(string methodName, object[] args) =>
            GetType().GetMethods().First(m => m.Name == methodName && m.GetParameters().Length == args.Length).Invoke(this, args);
    }
}
