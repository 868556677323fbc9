/*
 * Groups disposables for release together: the tracker disposes each in order, then forgets them,
 * and a Subscription runs its action on the first Dispose only.
 */
using System;
using System.Collections.Generic;

namespace com.beltelor.LORVARELLib.dispose {
  public class DisposableTracker : IDisposable {
    readonly List<IDisposable> tracked = new();

    public void track(IDisposable disposable) => tracked.Add(disposable);

    public void Dispose() {
      foreach (var disposable in tracked) disposable.Dispose();
      tracked.Clear();
    }
  }

  public class Subscription : IDisposable {
    Action onDispose;
    public Subscription(Action onDispose) { this.onDispose = onDispose; }
    public void Dispose() { onDispose?.Invoke(); onDispose = null; }
  }
}
