// Stand-in for the Unity engine: time, input, logging, files, assets, coroutines and attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        internal static float time, frameDelta;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; internal set; }
        public Vector2 position { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    public enum KeyCode { Space = 32, Escape = 27, A = 97, B = 98, D = 100, L = 108 }

    public static class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly bool[] buttonDown = new bool[3], button = new bool[3], buttonUp = new bool[3];

        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return buttonDown[button]; }
        public static bool GetMouseButton(int button) { return Input.button[button]; }
        public static bool GetMouseButtonUp(int button) { return buttonUp[button]; }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Print(message?.ToString()); }
        public static void LogError(object message) { Host.Print("ERROR: " + message); }
    }

    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        /// <summary>
        /// Always LinuxPlayer in this stub, whatever the system.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
    }

    public static class PlayerPrefs
    {
        class Store { public Dictionary<string, string> strings { get; set; } = new(); public Dictionary<string, int> ints { get; set; } = new(); }
        static Store store;
        internal static string folder = ".";
        static string FilePath { get { return Path.Combine(folder, "PlayerPrefs.json"); } }
        static Store Prefs { get { return store ??= File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store(); } }
        internal static void Forget() { store = null; }

        public static bool HasKey(string key) { return Prefs.strings.ContainsKey(key) || Prefs.ints.ContainsKey(key); }
        public static string GetString(string key) { return Prefs.strings.TryGetValue(key, out var v) ? v : ""; }
        public static int GetInt(string key) { return Prefs.ints.TryGetValue(key, out var v) ? v : 0; }
        public static void SetString(string key, string value) { Prefs.ints.Remove(key); Prefs.strings[key] = value; }
        public static void SetInt(string key, int value) { Prefs.strings.Remove(key); Prefs.ints[key] = value; }
        public static void DeleteKey(string key) { Prefs.strings.Remove(key); Prefs.ints.Remove(key); }
        public static void Save() { Directory.CreateDirectory(folder); File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs)); }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static T Load<T>(string path) where T : Object { return assets.TryGetValue(path, out var a) ? a as T : null; }
        /// <summary>
        /// The type is ignored and a new Font named after path is returned, while Unity returns the
        /// built-in asset of the requested type.
        /// </summary>
        public static Object GetBuiltinResource(Type type, string path) { return new Font { name = path }; }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }

    public class WWW
    {
        // The file is read at once; the download reports done from the next frame on.
        readonly int frame = Host.FrameCount;
        public WWW(string url) { texture = Texture2D.FromPng(File.ReadAllBytes(url)); }
        public bool isDone { get { return Host.FrameCount > frame; } }
        public Texture2D texture { get; }
    }

    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public sealed class Texture2D : Texture
    {
        // Width and height are read from the PNG header (big-endian, bytes 16 to 23).
        internal static Texture2D FromPng(byte[] png)
        {
            int Read(int at) { return png[at] << 24 | png[at + 1] << 16 | png[at + 2] << 8 | png[at + 3]; }
            return new Texture2D { width = Read(16), height = Read(20) };
        }
    }

    public sealed class Sprite : Object
    {
        internal Texture2D texture;
        internal Rect rect;
        /// <summary>
        /// The pivot is ignored in this stub, while Unity keeps it on the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
    }

    public sealed class Font : Object { }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }

    public class Renderer : Component
    {
        bool isEnabled = true;
        [NonSerialized] Material ownMaterial;
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
        public Material material { get { return ownMaterial ??= new Material(); } }
    }

    public class MeshRenderer : Renderer { }

    public enum ForceMode { Force = 0, Impulse = 1 }

    public class Rigidbody : Component
    {
        internal float mass = 1;
        internal Vector3 speed;
        internal bool frozen;
        public Vector3 velocity { get { return speed; } set { speed = value; } }
        public bool freezeRotation { get { return frozen; } set { frozen = value; } }
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            speed = speed + force * ((mode == ForceMode.Impulse ? 1 : Time.frameDelta) / mass);
        }
    }

    public class Collider : Component
    {
        internal bool isTrigger;
        bool isEnabled = true;
        internal bool enabled { get { return isEnabled; } set { isEnabled = value; } }
    }

    public sealed class Camera : Behaviour
    {
        internal float orthographicSize = 5;
        float Unit { get { return orthographicSize / (Host.ScreenHeight / 2f); } }

        public static Camera main
        {
            get
            {
                foreach (var g in Host.ActiveObjects())
                    if (g.tag == "MainCamera" && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            // Always an orthographic projection, unlike Unity, where a perspective camera fans its
            // rays out from its position.
            var offset = new Vector3((pos.x - Host.ScreenWidth / 2f) * Unit, (pos.y - Host.ScreenHeight / 2f) * Unit, 0);
            return new Ray { origin = transform.position + transform.rotation * offset, direction = transform.rotation * Vector3.forward };
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(Host.ScreenWidth / 2f + local.x / Unit, Host.ScreenHeight / 2f + local.y / Unit, local.z);
        }
    }

    public struct Ray
    {
        internal Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider?.transform; } }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (var c in Host.Colliders())
            {
                // Triggers are always skipped in this stub, unlike Unity, whose default settings
                // let raycasts hit trigger colliders.
                if (c.isTrigger) continue;
                float? t = Host.RayBox(ray, c.transform);
                if (t.HasValue && t.Value < best)
                {
                    best = t.Value;
                    hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * t.Value };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitingFor;
        internal float resumeAt;
        internal bool stopped;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        public WaitForSecondsRealtime(float time) { until = Time.unscaledTime + time; }
        public override bool keepWaiting { get { return Time.unscaledTime < until; } }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        public bool isDone { get; internal set; }
        public float progress { get { return isDone ? 1 : 0.9f; } }
        public bool allowSceneActivation { get; set; } = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class HideInInspector : Attribute { }

    public class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }
}
