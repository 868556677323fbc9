/*
 * Serializable path wrapper; unityPath swaps backslashes for forward slashes, e.g. a\b becomes
 * a/b.
 */
using System;

namespace com.beltelor.LORVARELLib.Filesystem {
  [Serializable]
  public struct PathStr {
    public readonly string path;
    public PathStr(string path) { this.path = path; }
    public string unityPath => path.Replace('\\', '/');
    public static explicit operator string(PathStr path) => path.path;
  }
}
