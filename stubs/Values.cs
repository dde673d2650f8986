// A plain stand-in for the Unity engine: value types and static services, only the members the game's scripts call.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

public struct Vector2 {
    public float x, y;

    public Vector2(float x, float y){ this.x = x; this.y = y; }

    public static Vector2 left { get { return new Vector2(-1, 0); } }

    public static Vector2 operator *(Vector2 v, float d){ return new Vector2(v.x * d, v.y * d); }

    public static Vector2 Lerp(Vector2 a, Vector2 b, float t){
        return new Vector2(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t));
    }

    public static implicit operator Vector3(Vector2 v){ return new Vector3(v.x, v.y, 0); }
    public static implicit operator Vector2(Vector3 v){ return new Vector2(v.x, v.y); }
}

public struct Vector3 {
    public float x, y, z;

    public Vector3(float x, float y, float z = 0){ this.x = x; this.y = y; this.z = z; }

    public static Vector3 right { get { return new Vector3(1, 0); } }
    public static Vector3 up { get { return new Vector3(0, 1); } }
    public static Vector3 down { get { return new Vector3(0, -1); } }

    public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator -(Vector3 a){ return new Vector3(-a.x, -a.y, -a.z); }
    public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
    public static bool operator ==(Vector3 a, Vector3 b){ return a.x == b.x && a.y == b.y && a.z == b.z; }
    public static bool operator !=(Vector3 a, Vector3 b){ return !(a == b); }
}

// Kept as a value; nothing is rotated.
public struct Quaternion {
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w){ this.x = x; this.y = y; this.z = z; this.w = w; }
}

public struct Color {
    public float r, g, b, a;

    public Color(float r, float g, float b, float a){ this.r = r; this.g = g; this.b = b; this.a = a; }

    public static Color white { get { return new Color(1, 1, 1, 1); } }
}

public static class Mathf {
    public static float Lerp(float a, float b, float t){
        return a + (b - a) * System.Math.Clamp(t, 0f, 1f);
    }
}

public static class Random {
    static System.Random random = new System.Random();
    public static int Range(int min, int max){ return random.Next(min, max); }
    public static float Range(float min, float max){ return min + (float)random.NextDouble() * (max - min); }
}

public static class Time {
    public static float deltaTime { get { return Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60; } }
}

public enum KeyCode { Escape }

// Reads the state that the host sets for each frame.
public static class Input {
    public static bool GetMouseButton(int button){ return button == 0 && Host.mouseHeld; }
    public static bool GetKeyDown(KeyCode key){ return key == KeyCode.Escape && Host.escapeDown; }
}

public static class Application {
    public static int targetFrameRate = -1;

    public static void Quit(){ Host.quit = true; }

    // The scene loads at the end of the frame.
    public static void LoadLevel(string name){ Host.pendingScene = name; }
}

public static class Debug {
    public static void LogError(object message){ System.Console.Error.WriteLine(message); }
}

// Kept in PlayerPrefs.txt in the working folder, a "key=value" line each, so that they survive a restart.
public static class PlayerPrefs {
    const string FileName = "PlayerPrefs.txt";

    static Dictionary<string, int> Load(){
        if(!File.Exists(FileName)) return new Dictionary<string, int>();
        return File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
    }

    public static int GetInt(string key){
        return Load().TryGetValue(key, out int value) ? value : 0;
    }

    public static void SetInt(string key, int value){
        Dictionary<string, int> prefs = Load();
        prefs[key] = value;
        File.WriteAllLines(FileName, prefs.Select(p => p.Key + "=" + p.Value));
    }

    public static void DeleteAll(){
        File.Delete(FileName);
    }
}

[System.AttributeUsage(System.AttributeTargets.Field)]
public class SerializeField : System.Attribute {}

public class WaitForSeconds {
    internal float seconds;

    public WaitForSeconds(float seconds){ this.seconds = seconds; }
}

public class WaitForEndOfFrame {}
}
