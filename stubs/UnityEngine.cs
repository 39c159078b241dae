// Stand-in for the Unity engine, the host of the scripts: only the members they call, and a frame
// loop (Engine.Frame) that plays the engine's part: Awake, Start, Update and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine;

public static class Engine
{
    static List<MonoBehaviour> m_Components = new List<MonoBehaviour>();
    static List<(IEnumerator routine, float resumeAt)> m_Routines = new List<(IEnumerator, float)>();

    /// <summary>
    /// Advances one frame: Start once, then Update on components of active objects, then the
    /// coroutines whose wait is over.
    /// </summary>
    public static void Frame(float deltaTime)
    {
        var waiting = m_Routines.ToArray();
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        foreach (MonoBehaviour component in m_Components.ToArray())
        {
            if (component.gameObject.activeInHierarchy)
            {
                if (!component.m_Started)
                {
                    component.m_Started = true;
                    Call(component, "Start");
                }
                Call(component, "Update");
            }
        }
        foreach (var waited in waiting.Where(w => w.resumeAt <= Time.time))
        {
            m_Routines.Remove(waited);
            Step(waited.routine);
        }
    }

    /// <summary>
    /// Unloads the scene: its components get OnDestroy, their objects are destroyed and coroutines stop.
    /// </summary>
    public static void Reset()
    {
        foreach (MonoBehaviour component in m_Components)
        {
            Call(component, "OnDestroy");
            component.gameObject.m_Destroyed = true;
        }
        m_Components.Clear();
        m_Routines.Clear();
    }

    internal static void Add(MonoBehaviour component)
    {
        m_Components.Add(component);
        Call(component, "Awake");
    }

    internal static void Step(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            m_Routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }

    static void Call(MonoBehaviour component, string name)
    {
        component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}

public static class Time
{
    public static float time, deltaTime;
}

public class MonoBehaviour
{
    internal bool m_Started;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
}

public class GameObject
{
    internal bool m_Destroyed;
    bool m_Active = true;
    public Transform transform = new Transform();
    public bool activeInHierarchy => m_Destroyed ? throw new MissingReferenceException() : m_Active;
    public void SetActive(bool value) => m_Active = value;

    public T AddComponent<T>() where T : MonoBehaviour, new()
    {
        T component = new T { gameObject = this };
        Engine.Add(component);
        return component;
    }
}

public class Transform
{
    public Vector3 position, localScale = Vector3.one;
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static float SqrMagnitude(Vector3 v) => v.x * v.x + v.y * v.y + v.z * v.z;
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
}

public class MissingReferenceException : Exception { }

public class WaitForSeconds
{
    public float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

/// <summary>
/// Kept as key=value lines in a plain file in the working folder, so values survive a restart.
/// </summary>
public static class PlayerPrefs
{
    const string k_File = "PlayerPrefs.txt";

    static Dictionary<string, string> Load() => File.Exists(k_File)
        ? File.ReadAllLines(k_File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1])
        : new Dictionary<string, string>();

    public static int GetInt(string key, int defaultValue = 0) => Load().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;

    public static void SetInt(string key, int value)
    {
        Dictionary<string, string> prefs = Load();
        prefs[key] = value.ToString();
        File.WriteAllLines(k_File, prefs.Select(p => p.Key + "=" + p.Value));
    }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

public static class Application
{
    public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
}

/// <summary>
/// A real HTTP GET. The setting WWW_HOST, where set, takes the place of the URL's scheme and
/// host, so that a run or a test asks a server on this machine.
/// </summary>
public class WWW
{
    static HttpClient m_Client = new HttpClient();
    Task<string> m_Request;

    public WWW(string url)
    {
        string host = Environment.GetEnvironmentVariable("WWW_HOST");
        m_Request = m_Client.GetStringAsync(string.IsNullOrEmpty(host) ? url : host + new Uri(url).PathAndQuery);
    }

    public bool isDone => m_Request.IsCompleted;
    public string error => m_Request.IsCanceled ? "The request timed out." : m_Request.Exception?.InnerException.Message;
    public string text => m_Request.IsCompletedSuccessfully ? m_Request.Result : null;
    public void Dispose() => m_Request.Dispose();
}

public class HideInInspector : Attribute { }

public class ExecuteInEditMode : Attribute { }

/// <summary>
/// The editor's renderer is not rebuilt: gizmos draw nothing.
/// </summary>
public static class Gizmos
{
    public static void DrawWireSphere(Vector3 center, float radius) { }
    public static void DrawWireCube(Vector3 center, Vector3 size) { }
}
