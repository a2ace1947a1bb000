// Stand-in for the Unity engine's runtime API (Unity is not rebuilt); PlayerPrefs are kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace UnityEngine;

public static class Time
{
    public static float time, deltaTime = 0.02f;
    public static int frameCount;
}

public enum KeyCode { None, Escape }

public static class Input
{
    internal static bool mouseDown;
    internal static KeyCode keyDown;
    public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
    public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
}

public static class Random
{
    private static System.Random random = new System.Random();
    public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    public static float Range(float min, float max) { return min + (max - min) * random.Next(1000001) / 1000000f; }
}

public static class PlayerPrefs
{
    private static Dictionary<string, int> ints = new Dictionary<string, int>();
    public static int GetInt(string key, int defaultValue = 0) { int value; return ints.TryGetValue(key, out value) ? value : defaultValue; }
    public static void SetInt(string key, int value) { ints[key] = value; }
    public static void DeleteAll() { ints.Clear(); }
}

public static class Debug
{
    /// <summary>
    /// Writes to standard output, where Unity writes to its console and player log.
    /// </summary>
    public static void Log(object message) { Console.WriteLine(message); }
}

public enum RuntimePlatform { LinuxPlayer, Android }
public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

public static class Application
{
    // Settable for tests.
    public static RuntimePlatform platform;
    internal static NetworkReachability? reachability;

    public static NetworkReachability internetReachability
    {
        get { return reachability ?? (NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable); }
        set { reachability = value; }
    }

    /// <summary>
    /// Only logs the address; Unity would open it.
    /// </summary>
    public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    public static void Quit() { EngineDriver.Quit(); }
}

public class Texture2D : Object
{
    public int width, height;
    // Sized from the PNG header: IHDR width and height, big-endian.
    internal static Texture2D FromPng(byte[] png) { return new Texture2D { width = png[18] << 8 | png[19], height = png[22] << 8 | png[23] }; }
}

public class Sprite : Object
{
    /// <summary>
    /// Rect and pivot are ignored and no texture is kept; the sprite carries only the texture's
    /// name, unlike Unity.
    /// </summary>
    public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture.name }; }
}

public static class Resources
{
    // PNGs copied beside the program; null when absent.
    public static T Load<T>(string path) where T : Object
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
        // Only a Sprite can come back, so any type that a Sprite cannot be cast to gives null even
        // when the file exists, where Unity loads the asset's own type.
        return File.Exists(file) ? new Sprite { name = Path.GetFileName(path) } as T : null;
    }
}

public class WWW : YieldInstruction, IDisposable
{
    private static HttpClient client = new HttpClient();
    private Task<byte[]> request;
    public WWW(string url) { request = client.GetByteArrayAsync(url); }
    public bool isDone { get { return request.IsCompleted; } }
    public string error { get { return request.IsFaulted ? request.Exception.GetBaseException().Message : null; } }
    public Texture2D texture { get { return Texture2D.FromPng(request.Result); } }
    internal override bool Ready() { return isDone; }
    public void Dispose() { request.Dispose(); }
}

public struct AnimatorStateInfo
{
    public float normalizedTime;
}

// Every state is a 1 s clip that starts when a parameter changes value.
public class Animator : Behaviour
{
    internal static Dictionary<int, string> names = new Dictionary<int, string>();
    internal SortedDictionary<int, bool> bools = new SortedDictionary<int, bool>();
    private float changed = -1000f;

    /// <summary>
    /// Ids come from string.GetHashCode, which .NET randomizes per process, so they differ between
    /// runs, unlike Unity's fixed hash.
    /// </summary>
    public static int StringToHash(string name) { names[name.GetHashCode()] = name; return name.GetHashCode(); }
    public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
    public void SetBool(int id, bool value) { if(GetBool(id) != value) changed = Time.time; bools[id] = value; }
    public bool GetBool(string name) { return GetBool(StringToHash(name)); }
    public bool GetBool(int id) { bool value; bools.TryGetValue(id, out value); return value; }
    public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { normalizedTime = Time.time - changed }; }
}

public class CanvasGroup : Component
{
    public bool interactable = true;
    public float alpha = 1f;
}

public class AsyncOperation : YieldInstruction
{
    public bool allowSceneActivation = true, isDone;
    internal int scene;
}

public struct Vector2
{
    public Vector2(float x, float y) { }
}

public struct Vector3
{
    public float x, y, z;
    public static readonly Vector3 zero = new Vector3(0, 0, 0), one = new Vector3(1, 1, 1);
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public float sqrMagnitude { get { return x * x + y * y + z * z; } }
    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
}

public struct Rect
{
    public Rect(float x, float y, float width, float height) { }
}

public struct Color
{
    public float r, g, b, a;
    public static readonly Color green = new Color(0, 1, 0), white = new Color(1, 1, 1);
    public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public override string ToString() { return string.Format("RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
}
