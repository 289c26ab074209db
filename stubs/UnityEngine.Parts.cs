// Stand-in for the Unity engine (namespace UnityEngine): the plain parts, values and services that
// src/ calls, as Unity's scripting reference describes them. It is not Unity: an Animator records
// what is set, a Rigidbody2D keeps its velocity, renderers keep what is set and draw nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        /// <summary>
        /// Gives all four components zero, unlike Unity, whose identity is (0, 0, 0, 1).
        /// </summary>
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white => new Color(1, 1, 1, 1);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "(x:{0:0.###}, y:{1:0.###}, width:{2:0.###}, height:{3:0.###})", x, y, width, height);
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;

        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

        public static float Repeat(float t, float length) => Math.Clamp(t - (float)Math.Floor(t / length) * length, 0f, length);
    }

    public static class Random
    {
        static System.Random rng = new System.Random();

        public static void InitState(int seed) => rng = new System.Random(seed);

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive) => minInclusive < maxExclusive ? rng.Next(minInclusive, maxExclusive) : minInclusive;

        /// <summary>Both bounds are included.</summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * (float)(rng.Next() / (double)(int.MaxValue - 1));
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Screen
    {
        /// <summary>
        /// The width and height can be set here, and start at 1136 by 640; in Unity they are
        /// read-only and come from the display or window.
        /// </summary>
        public static int width { get; set; } = 1136;
        public static int height { get; set; } = 640;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Output(message?.ToString());
    }

    public static class LayerMask
    {
        public static string LayerToName(int layer) => Engine.layers[layer] ?? "";
    }

    public static class Application
    {
        /// <summary>
        /// Uses the PERSISTENT_DATA_PATH environment variable when it is set and not empty,
        /// otherwise a fixed folder under the user's application data; Unity instead builds this
        /// path from the platform and the project's company and product names.
        /// </summary>
        public static string persistentDataPath => Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") is string p && p != ""
            ? p : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "game");
    }

    /// <summary>Ints and floats, kept in a file in the persistent data folder by Save.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                {
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        var p = line.Split('\t');
                        values[p[0]] = p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)int.Parse(p[2], CultureInfo.InvariantCulture);
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;

        public static void SetFloat(string key, float value) => Values[key] = value;

        public static void DeleteAll() => Values.Clear();

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "\t" + (kv.Value is float ? "f" : "i") + "\t"
                + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }
    }

    public static class ScreenCapture
    {
        /// <summary>Taken at the end of the frame, into the persistent data folder.</summary>
        public static void CaptureScreenshot(string filename) => Engine.captures.Add(filename);

        /// <summary>Writes a blank (black, grey-scale) PNG of the screen's size.</summary>
        internal static void Write(string filename)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            using var file = File.Create(Path.Combine(Application.persistentDataPath, filename));
            file.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new MemoryStream();
            header.Write(BigEndian(Screen.width));
            header.Write(BigEndian(Screen.height));
            header.Write(new byte[] { 8, 0, 0, 0, 0 });
            Chunk(file, "IHDR", header.ToArray());
            var pixels = new MemoryStream();
            using (var z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
            {
                z.Write(new byte[(Screen.width + 1) * Screen.height]);
            }
            Chunk(file, "IDAT", pixels.ToArray());
            Chunk(file, "IEND", new byte[0]);
        }

        static byte[] BigEndian(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };

        static void Chunk(Stream s, string type, byte[] data)
        {
            var body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            uint crc = 0xFFFFFFFF;
            foreach (var b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            s.Write(BigEndian(data.Length));
            s.Write(body);
            s.Write(BigEndian((int)~crc));
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame { }

    public class Sprite : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;

        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : new Vector2();
    }

    public enum TextureFormat { RGB24 }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;

        /// <summary>
        /// Does nothing in this stub, unlike Unity, where Apply uploads the set pixels to the
        /// graphics card.
        /// </summary>
        public void Apply() { }
    }

    public static class GUI
    {
        public static Color color { get; set; } = Color.white;

        /// <summary>Draws nothing: there is no renderer.</summary>
        public static void DrawTexture(Rect position, Texture image) { }
    }

    /// <summary>Records the triggers set and the bools; plays no animation.</summary>
    public class Animator : Behaviour
    {
        public List<string> triggers { get; private set; } = new List<string>();
        public Dictionary<string, bool> bools { get; private set; } = new Dictionary<string, bool>();

        public void SetTrigger(string name) => triggers.Add(name);

        public void SetBool(string name, bool value) => bools[name] = value;

        internal override Component CloneFor(GameObject go)
        {
            var c = (Animator)base.CloneFor(go);
            c.triggers = new List<string>();
            c.bools = new Dictionary<string, bool>(bools);
            return c;
        }
    }

    /// <summary>Keeps its velocity; there is no physics to move it.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>A force over one fixed step of 0.02 s, on a mass of 1.</summary>
        public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
    }

    public class Collider2D : Behaviour { }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        public string sortingLayerName = "Default";
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);

        /// <summary>
        /// Returns the first Camera that FindObjectOfType finds, whatever its tag, unlike Unity,
        /// which returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();
    }

    /// <summary>Plays for its duration from each activation, as with Play On Awake.</summary>
    public class ParticleSystem : Component
    {
        float started;

        public float duration = 5f;

        /// <summary>
        /// Always stops once the duration has passed since activation, because this stub has no
        /// looping; in Unity a looping system, the default, keeps playing.
        /// </summary>
        public bool isPlaying => Time.time - started < duration;

        internal override void OnActivated() => started = Time.time;
    }
}
