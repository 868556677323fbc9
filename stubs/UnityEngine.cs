// Stand-in for the Unity engine, with the members this project calls. The host runs frames with
// Time.step, fills Resources with Resources.add and sets prefab fields with serialize.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
  public enum RuntimePlatform { LinuxPlayer, Android }

  public class SerializeField : Attribute {}

  public static class Application {
    /// <summary>
    /// Settable here so the host can pick a platform; in Unity, platform is read-only.
    /// </summary>
    public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
    public static readonly List<string> openedUrls = new();
    public static void OpenURL(string url) => openedUrls.Add(url);
  }

  public static class Debug {
    public static void Log(object message) => Console.WriteLine(message);
    public static void LogError(object message) => Console.Error.WriteLine(message);
  }

  public static class PlayerPrefs {
    static readonly Dictionary<string, int> ints = new();
    public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
    public static void SetInt(string key, int value) => ints[key] = value;
    /// <summary>
    /// Does nothing here; Unity's Save writes the preferences to disk.
    /// </summary>
    public static void Save() {}
  }

  public class Object {
    bool destroyed;
    public string name;
    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    /// <summary>
    /// Takes effect at once here, removing the component immediately; Unity destroys after the
    /// current frame's update.
    /// </summary>
    public static void Destroy(Object o) {
      o.destroyed = true;
      if (o is Component c) c.gameObject.components.Remove(c);
    }

    public static void DontDestroyOnLoad(Object o) {}

    /// <summary>
    /// Copies only the component, field by field, onto a new bare object; Unity's Instantiate
    /// clones the whole object with all its components and children.
    /// </summary>
    public static T Instantiate<T>(T original) where T : Object {
      var copy = (Component) original.MemberwiseClone();
      new GameObject(original.name).add(copy);
      return (T) (Object) copy;
    }

    public void serialize(string field, object value) {
      for (var t = GetType(); t != null; t = t.BaseType)
        t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)?.SetValue(this, value);
    }
  }

  public class ScriptableObject : Object {
    public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
  }

  public class GameObject : Object {
    internal readonly List<Component> components = new();
    public readonly Transform transform;
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name = "") { this.name = name; transform = AddComponent<Transform>(); }

    public T AddComponent<T>() where T : Component, new() => (T) add(new T());

    internal Component add(Component c) {
      c.gameObject = this;
      components.Add(c);
      if (activeSelf) { c.send("Awake"); c.send("OnEnable"); }
      return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Deactivating sends no OnDisable and first activation sends no Awake here, unlike Unity.
    /// </summary>
    public void SetActive(bool value) {
      var enabling = value && !activeSelf;
      activeSelf = value;
      if (enabling) foreach (var c in components.ToArray()) c.send("OnEnable");
    }
  }

  public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    internal void send(string message) =>
      GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
  }

  public class Transform : Component {
    public Transform parent;
    public Vector3 localScale = Vector3.one;
  }

  public class MonoBehaviour : Component {
    public Coroutine StartCoroutine(IEnumerator routine) => Time.start(routine);
    public void StopCoroutine(Coroutine routine) => Time.running.Remove(routine);
  }

  public class WaitForSeconds {
    internal readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
  }

  public class Coroutine {
    internal readonly IEnumerator routine;
    internal float resumeAt;
    internal Coroutine(IEnumerator routine) { this.routine = routine; }
  }

  public static class Time {
    public static float time { get; private set; }
    /// <summary>
    /// Fixed at 1/60 s here; in Unity, deltaTime is the real length of the last frame.
    /// </summary>
    public const float deltaTime = 1f / 60;
    internal static readonly List<Coroutine> running = new();

    internal static Coroutine start(IEnumerator routine) {
      var c = new Coroutine(routine);
      running.Add(c);
      moveOn(c);
      return c;
    }

    static void moveOn(Coroutine c) {
      if (!c.routine.MoveNext()) running.Remove(c);
      else c.resumeAt = c.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
    }

    public static void step(float seconds) {
      for (var end = time + seconds; time < end;) {
        time += deltaTime;
        foreach (var c in running.ToArray()) if (running.Contains(c) && time >= c.resumeAt) moveOn(c);
      }
    }
  }

  public struct Vector3 {
    public readonly float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static readonly Vector3 zero = new Vector3(), one = new Vector3(1, 1, 1);
    public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) =>
      new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
  }

  public class Texture : Object {}
  public class AudioClip : Object {}
  public class Canvas : Component {}

  public class AudioSource : Component {
    public AudioClip clip;
    public bool loop;
    public float volume = 1;
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
  }

  public static class Resources {
    static readonly Dictionary<string, Object> assets = new();
    public static void add(string path, Object asset) => assets[path] = asset;
    public static T Load<T>(string path) where T : Object => assets.GetValueOrDefault(path) as T;
    public static ResourceRequest LoadAsync<T>(string path) where T : Object => new ResourceRequest(Load<T>(path));
  }

  /// <summary>Loaded at once: a completed handler runs as it is added.</summary>
  public class ResourceRequest {
    public readonly Object asset;
    public ResourceRequest(Object asset) { this.asset = asset; }
    public event Action<ResourceRequest> completed { add => value(this); remove {} }
  }
}

namespace UnityEngine.UI {
  public class Image : Component {}
  public class RawImage : Component { public Texture texture; }
}

namespace UnityEngine.EventSystems {
  public class PointerEventData {}
  public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}
