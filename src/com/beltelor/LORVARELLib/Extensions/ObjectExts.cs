/*
 * Adds clone, a typed shortcut for Unity's Object.Instantiate.
 */
namespace com.beltelor.LORVARELLib.Extensions {
  public static class ObjectExts {
    public static A clone<A>(this A obj) where A : UnityEngine.Object => UnityEngine.Object.Instantiate(obj);
  }
}
