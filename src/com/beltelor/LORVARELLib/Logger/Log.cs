/*
 * Logger whose shared d instance passes info and error to Debug.Log and Debug.LogError.
 */
using UnityEngine;

namespace com.beltelor.LORVARELLib.Logger {
  public class Log {
    public static readonly Log d = new Log();
    public void info(object message) => Debug.Log(message);
    public void error(object message) => Debug.LogError(message);
  }
}
