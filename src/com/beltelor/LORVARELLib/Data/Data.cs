/*
 * Small value types and stored settings. Url and Duration wrap a string and a millisecond count;
 * VersionNumber prints as its parts joined by its separator; TagPrefab wraps a prefab. PrefVal
 * reads and writes its PlayerPrefs key on every access, caching nothing, and PrefVal.player builds
 * int and bool ones, storing bools as 0 or 1.
 */
using System;
using com.beltelor.LORVARELLib.Functional;
using UnityEngine;

namespace com.beltelor.LORVARELLib.Data {
  [Serializable]
  public struct Url {
    public readonly string url;
    public Url(string url) { this.url = url; }
    public static explicit operator string(Url url) => url.url;
  }

  public struct VersionNumber {
    public readonly int major, minor, bugfix;
    public readonly char separator;

    public VersionNumber(int major, int minor, int bugfix, char separator) {
      this.major = major; this.minor = minor; this.bugfix = bugfix; this.separator = separator;
    }

    /// <summary>
    /// E.g. 1, 2, 3 with '.' give "1.2.3".
    /// </summary>
    public override string ToString() => string.Join(separator, major, minor, bugfix);
  }

  [Serializable]
  public struct Duration {
    public readonly int millis;
    public Duration(int millis) { this.millis = millis; }
  }

  public static class DurationExts {
    /// <summary>
    /// E.g. 3.seconds() is 3000 ms; past about 2,147,483 s the int product overflows.
    /// </summary>
    public static Duration second(this int seconds) => new Duration(seconds * 1000);
    public static Duration seconds(this int seconds) => seconds.second();
  }

  public struct TagPrefab<A> {
    public readonly A prefab;
    public TagPrefab(A prefab) { this.prefab = prefab; }
  }

  public static class TagPrefab {
    public static TagPrefab<A> a<A>(A prefab) => new TagPrefab<A>(prefab);
  }

  public class PrefVal<A> : Ref<A> {
    readonly Fn<A> read;
    readonly Action<A> write;
    readonly bool saveImmediately;

    public PrefVal(Fn<A> read, Action<A> write, bool saveImmediately) {
      this.read = read; this.write = write; this.saveImmediately = saveImmediately;
    }

    public A value {
      get => read();
      // Without saveImmediately the write waits for PlayerPrefs' own save, such as on quit.
      set { write(value); if (saveImmediately) PlayerPrefs.Save(); }
    }
  }

  public static class PrefVal {
    public static readonly Player player = new Player();

    public class Player {
      public PrefVal<int> integer(string key, int defaultValue, bool saveImmediately = false) => new PrefVal<int>(
        () => PlayerPrefs.GetInt(key, defaultValue), v => PlayerPrefs.SetInt(key, v), saveImmediately
      );

      public PrefVal<bool> boolean(string key, bool defaultValue, bool saveImmediately = false) => new PrefVal<bool>(
        () => PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0, v => PlayerPrefs.SetInt(key, v ? 1 : 0), saveImmediately
      );
    }
  }
}
