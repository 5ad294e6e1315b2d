// Stand-in for the Unity engine's value types and static services, with only the members the game calls.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        /// <summary>
        /// Components are printed in full here, as are Vector3's below. Unity's ToString rounds
        /// them to a fixed number of decimals.
        /// </summary>
        public override string ToString() => $"({x}, {y})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color blue => new Color(0, 0, 1);
    }

    public static class Mathf
    {
        public static int Max(int a, int b) => Math.Max(a, b);
        public static float Max(float a, float b) => Math.Max(a, b);
        public static int Min(int a, int b) => Math.Min(a, b);
    }

    public static class Debug
    {
        /// <summary>Where log lines go; the player prints them.</summary>
        public static Action<string> Sink = Console.WriteLine;
        public static void Log(object message) => Sink?.Invoke("[log] " + message);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string persistentDataPath = "save";
        /// <summary>Set by Quit; the player ends its loop when it sees it.</summary>
        public static bool quitRequested;
        /// <summary>
        /// Unlike Unity's player, nothing stops here: the calling code and the rest of the frame
        /// still run until the player's loop sees the flag.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }

    public static class SystemInfo
    {
        /// <summary>A stable id for this machine and user.</summary>
        public static string deviceUniqueIdentifier =>
            Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant();
    }

    public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Screen
    {
        public static ScreenOrientation orientation;
        public static bool autorotateToLandscapeLeft, autorotateToLandscapeRight, autorotateToPortrait, autorotateToPortraitUpsideDown;
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : class => (T)Engine.Load(path, typeof(T));
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Sprite : Object
    {
        public override string ToString() => name;
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }
}
