/*
 * Timing interface opening named scopes as disposables; NoOpTiming's scope does nothing on
 * Dispose.
 */
using System;
using com.beltelor.LORVARELLib.dispose;

namespace com.beltelor.LORVARELLib.Utilities {
  public interface ITiming { IDisposable frameScope(string name); }

  public class NoOpTiming : ITiming {
    public static readonly NoOpTiming instance = new NoOpTiming();
    public IDisposable frameScope(string name) => new Subscription(null);
  }
}
