// Stand-in for the game engine (UnityEngine): time, screen, input, logging, the camera, picking,
// assets, sound and particles. Plain: it keeps what it is told and computes only what is cheap. The
// current Event carries a typed character; an AudioSource keeps each one-shot's clip with its volume.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        /// <summary>
        /// deltaTime stays at a thirtieth of a second and time changes only when something sets it,
        /// whereas Unity measures both each frame.
        /// </summary>
        public static float deltaTime = 1f / 30;
        public static float maximumDeltaTime = 1f / 3;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen stays 1280 by 720 unless set, unlike Unity, which reports the real window
        /// size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Menu = 319, Mouse0 = 323, Mouse1 = 324,
    }

    /// <summary>Input is static state that a host or a test sets.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        public static readonly List<KeyCode> keysDown = new List<KeyCode>();
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        /// <summary>
        /// A key counts as down for as long as it stays in keysDown, not only in the frame it was
        /// pressed as in Unity.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    public enum EventType
    {
        MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6,
        Repaint = 7, Layout = 8, DragUpdated = 9, DragPerform = 10, Ignore = 11, Used = 12,
        ValidateCommand = 13, ExecuteCommand = 14, DragExited = 15, ContextClick = 16,
        mouseDown = 0, mouseUp = 1, mouseMove = 2, mouseDrag = 3, keyDown = 4, keyUp = 5, scrollWheel = 6,
        repaint = 7, layout = 8, dragUpdated = 9, dragPerform = 10, ignore = 11, used = 12,
    }

    public class Event
    {
        /// <summary>
        /// Event.current is always this one object here, where Unity gives null outside OnGUI.
        /// </summary>
        public static Event current = new Event();
        public EventType type = EventType.Layout;
        public Vector2 mousePosition;
        public char character;
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        static LogCallback handler;
        public static void RegisterLogCallback(LogCallback callback) { handler = callback; }
        internal static void Log(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            if (handler != null) handler(text, type == LogType.Log ? "" : Environment.StackTrace, type);
        }
    }

    /// <summary>Prints one line per call; errors also reach the registered log callback.</summary>
    public static class Debug
    {
        public static void Log(object message) { Application.Log(message, LogType.Log); }
        public static void LogWarning(object message) { Application.Log(message, LogType.Warning); }
        public static void LogError(object message) { Application.Log(message, LogType.Error); }
        /// <summary>
        /// Only the exception's type name and message are printed, without the stack trace Unity
        /// logs with it.
        /// </summary>
        public static void LogException(Exception e) { Application.Log(e.GetType().Name + ": " + e.Message, LogType.Exception); }
    }

    /// <summary>An orthographic camera looking along +z from its position.</summary>
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5;

        public static Camera main
        {
            // This gives the first enabled camera on an active object whatever its tag, while
            // Unity looks for the camera tagged MainCamera.
            get { return (Camera)FindObjectsOfType(typeof(Camera)).FirstOrDefault(c => ((Camera)c).enabled && ((Camera)c).gameObject.activeInHierarchy); }
        }

        Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
        float unitsPerPixel { get { return 2 * orthographicSize / pixelRect.height; } }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            Rect r = pixelRect;
            return new Vector3(r.x + r.width / 2 + (p.x - c.x) / unitsPerPixel, r.y + r.height / 2 + (p.y - c.y) / unitsPerPixel, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 s)
        {
            Vector3 c = transform.position;
            Rect r = pixelRect;
            // The ray always points along +z and ignores the camera's rotation and any
            // perspective, which Unity takes into account.
            return new Ray(new Vector3(c.x + (s.x - r.x - r.width / 2) * unitsPerPixel, c.y + (s.y - r.y - r.height / 2) * unitsPerPixel, c.z), new Vector3(0, 0, 1));
        }
    }

    public class Collider : Component { }

    /// <summary>A box of the given size around its object's position plus the centre.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        /// <summary>The nearest active box the ray enters.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            Vector3 d = ray.direction / ray.direction.magnitude;
            // Only active box colliders are tested, as axis-aligned boxes with rotation ignored,
            // and a ray that starts inside a box hits it at distance zero; Unity tests every
            // collider shape, rotated, and does not report a collider the ray starts in.
            foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)))
            {
                if (!box.gameObject.activeInHierarchy) continue;
                Vector3 c = box.transform.position + box.center, half = Vector3.Scale(box.size, box.transform.lossyScale) / 2;
                float[] o = { ray.origin.x - c.x, ray.origin.y - c.y, ray.origin.z - c.z }, dir = { d.x, d.y, d.z }, h = { half.x, half.y, half.z };
                float near = 0, far = float.MaxValue;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (dir[i] == 0)
                    {
                        if (Math.Abs(o[i]) > h[i]) near = float.MaxValue;
                        continue;
                    }
                    float t1 = (-h[i] - o[i]) / dir[i], t2 = (h[i] - o[i]) / dir[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near > far || near >= best) continue;
                best = near;
                hit = new RaycastHit { point = ray.origin + d * near, distance = near, collider = box };
            }
            return hit.collider != null;
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class TextAsset : Object
    {
        public byte[] bytes;
        public TextAsset(byte[] bytes) { this.bytes = bytes; }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Animation : Behaviour
    {
        public string playing;
        public bool Play(string clip)
        {
            playing = clip;
            // Play only records the name and always returns true, where Unity returns false for a
            // clip it does not have.
            return true;
        }
    }

    public class Font : Object
    {
        public delegate void FontTextureRebuildCallback();
    }

    public class AudioClip : Object
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying;
        public readonly List<(AudioClip clip, float volume)> oneShots = new List<(AudioClip clip, float volume)>();
        /// <summary>
        /// isPlaying stays true until Stop, where in Unity it turns false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip, float volume) { oneShots.Add((clip, volume)); }
    }

    public class AudioListener : Behaviour { }

    public struct Particle
    {
        public Vector3 position, velocity;
        public float size, energy, rotation, angularVelocity;
        public Color color;
    }

    public class ParticleEmitter : Component
    {
        readonly List<Particle> live = new List<Particle>();
        public bool emit = true;
        public float minSize, maxSize;
        public Vector3 worldVelocity, localVelocity, rndVelocity;

        /// <summary>A copy, as the engine gives; setting it replaces the particles.</summary>
        public Particle[] particles
        {
            get { return live.ToArray(); }
            set { live.Clear(); live.AddRange(value); }
        }

        public int particleCount { get { return live.Count; } }
        public void ClearParticles() { live.Clear(); }

        public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color, float rotation, float angularVelocity)
        {
            // Particles only accumulate here; nothing moves, ages or removes them as Unity's
            // emitter does.
            live.Add(new Particle { position = pos, velocity = velocity, size = size, energy = energy, color = color, rotation = rotation, angularVelocity = angularVelocity });
        }
    }

    public class ParticleAnimator : Component
    {
        public Vector3 worldRotationAxis, localRotationAxis, rndForce, force;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    /// <summary>Reads Resources/&lt;path&gt;.* under the current directory: a .png gives a Texture2D
    /// sized from its header, any other file a TextAsset, a missing one null.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string full = Path.Combine(Directory.GetCurrentDirectory(), "Resources", path);
            string dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            string file = Directory.GetFiles(dir, name + ".*").FirstOrDefault();
            if (file == null) return null;
            byte[] bytes = File.ReadAllBytes(file);
            Object asset = file.EndsWith(".png", StringComparison.OrdinalIgnoreCase)
                ? new Texture2D(BigEndian(bytes, 16), BigEndian(bytes, 20))
                : (Object)new TextAsset(bytes);
            asset.name = name;
            return asset;
        }

        static int BigEndian(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
        /// <summary>
        /// UnloadAsset does nothing here, whereas Unity frees the asset.
        /// </summary>
        public static void UnloadAsset(Object asset) { }
    }

    /// <summary>Downloads in the background: file:// addresses and plain paths from disk, http://
    /// ones over the network.</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient();
        readonly System.Threading.CancellationTokenSource cancel = new System.Threading.CancellationTokenSource();
        readonly Task<byte[]> task;
        public readonly string url;

        public WWW(string url)
        {
            this.url = url;
            task = url.StartsWith("http://") || url.StartsWith("https://")
                ? http.GetByteArrayAsync(url, cancel.Token)
                : Task.Run(() => File.ReadAllBytes(url.StartsWith("file://") ? url.Substring(7) : url));
        }

        public bool isDone { get { return task.IsCompleted; } }
        public string error { get { return task.IsFaulted ? task.Exception.InnerException.Message : task.IsCanceled ? "stopped" : null; } }
        public byte[] bytes { get { return task.IsCompletedSuccessfully ? task.Result : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        /// <summary>Stops a download still running.</summary>
        public void Dispose() { cancel.Cancel(); }
    }

    /// <summary>A bundle that holds the bytes it was made from; its main asset is a TextAsset of them.</summary>
    public class AssetBundle : Object
    {
        public Object mainAsset;
        public static AssetBundleCreateRequest CreateFromMemory(byte[] bytes)
        {
            return new AssetBundleCreateRequest { assetBundle = new AssetBundle { mainAsset = new TextAsset(bytes) } };
        }
        /// <summary>
        /// The argument is ignored and the bundle itself is destroyed.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { Destroy(this); }
    }

    public class AssetBundleCreateRequest
    {
        public AssetBundle assetBundle;
        /// <summary>
        /// Always done at once, whereas Unity's request completes asynchronously.
        /// </summary>
        public bool isDone { get { return true; } }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
