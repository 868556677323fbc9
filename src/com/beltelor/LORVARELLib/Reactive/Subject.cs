/*
 * Event stream keeping no past values: push calls a copy of the current observers, so handlers may
 * add or drop observers mid-push; disposing the tracker removes one.
 */
using System;
using System.Collections.Generic;
using com.beltelor.LORVARELLib.dispose;

namespace com.beltelor.LORVARELLib.Reactive {
  public class Subject<A> {
    readonly List<Action<A>> observers = new();

    public void push(A value) { foreach (var observer in observers.ToArray()) observer(value); }

    public void subscribe(DisposableTracker tracker, Action<A> observer) {
      observers.Add(observer);
      tracker.track(new Subscription(() => observers.Remove(observer)));
    }
  }
}
