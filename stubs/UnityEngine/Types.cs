// Stand-in for Unity's engine (UnityEngine): values, assets, audio, camera, colliders, prefs and
// the other small members the game's scripts call. No rendering and no sound: what would be seen
// or heard is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
        public override string ToString() { return FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})"); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1, 1, 1); } }

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }

        public override string ToString() { return FormattableString.Invariant($"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})"); }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
        public static bool operator !=(Rect a, Rect b) { return !(a == b); }
        public override bool Equals(object other) { return other is Rect r && this == r; }
        public override int GetHashCode() { return HashCode.Combine(x, y, width, height); }
        public override string ToString() { return FormattableString.Invariant($"(x:{x:0.###}, y:{y:0.###}, width:{width:0.###}, height:{height:0.###})"); }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed screen size here; Unity reports the real window's size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("error: " + message); }
    }

    public static class Application
    {
        // No browser here: the address is printed.
        public static void OpenURL(string url) { Debug.Log("open URL: " + url); }
    }

    public class WWW
    {
        /// <summary>Escapes a string for a URL, with '+' for a space.</summary>
        public static string EscapeURL(string s) { return System.Web.HttpUtility.UrlEncode(s); }
    }

    public static class PlayerPrefs
    {
        static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> values;

        /// <summary>Host-only, not Unity's API: the file the prefs are kept in.</summary>
        public static string path
        {
            get { return file; }
            set { file = value; values = null; }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                return values ??= File.Exists(file)
                    ? File.ReadAllLines(file).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1])
                    : new Dictionary<string, string>();
            }
        }

        public static void SetString(string key, string value) { Values[key] = value; }
        public static string GetString(string key) { return Values.TryGetValue(key, out var value) ? value : ""; }
        /// <summary>
        /// Only Save writes the file here; Unity also writes prefs when the application quits.
        /// </summary>
        public static void Save() { File.WriteAllLines(file, Values.Select(pair => pair.Key + "\t" + pair.Value)); }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public static class Resources
    {
        /// <summary>Loads Resources/&lt;path&gt;.png beside the program as a texture; null when absent.</summary>
        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            // Anything but a texture from a PNG gives null here, where Unity would load an asset
            // of the asked type.
            if (!File.Exists(file) || !typeof(T).IsAssignableFrom(typeof(Texture2D))) return null;
            // A PNG's header holds its width and height, big-endian, at bytes 16 and 20.
            var head = File.ReadAllBytes(file);
            int Read(int at) { return head[at] << 24 | head[at + 1] << 16 | head[at + 2] << 8 | head[at + 3]; }
            return new Texture2D(Read(16), Read(20)) { name = Path.GetFileName(path) } as T;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        static void Say(string what, AudioClip clip) { Debug.Log(what + clip.name + (AudioListener.volume == 0 ? " (muted)" : "")); }

        public void Play() { Say(loop ? "sound loops: " : "sound: ", clip); }
        public void Stop() { if (clip != null) Say("sound stops: ", clip); }
        public void PlayOneShot(AudioClip oneShot) { Say("sound: ", oneShot); }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
        public Vector3 worldVelocity;

        public void Emit() { Debug.Log("particles: " + name); }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 1f;

        /// <summary>The active, enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return GameObject.all.Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        /// <summary>Pixels on the screen of a world point, for an orthographic camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            float pixelWidth = Screen.width * rect.width, pixelHeight = Screen.height * rect.height;
            var offset = point - transform.position;
            return new Vector3(Screen.width * rect.x + pixelWidth * (0.5f + offset.x * pixelHeight / (2 * orthographicSize * pixelWidth)),
                Screen.height * rect.y + pixelHeight * (0.5f + offset.y / (2 * orthographicSize)), offset.z);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored here; Unity adds the required component when the script is added.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
