/*
 * A one-shot result holder and coroutine helpers. Future keeps its value once set, runs queued
 * listeners on complete and runs later ones at once; map makes a second future completed from the
 * first. ASync lazily creates a hidden GameObject kept across scene loads, whose component runs
 * coroutines for code with no MonoBehaviour of its own, and EveryXSeconds repeats a check until it
 * returns false or the handle is disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.beltelor.LORVARELLib.dispose;
using com.beltelor.LORVARELLib.Functional;
using UnityEngine;

namespace com.beltelor.LORVARELLib.Concurrent {
  public class Future<A> {
    Option<A> result = Option<A>.None;
    readonly List<Action<A>> listeners = new();

    public void complete(A value) {
      // A second complete throws, so listeners each see one value.
      if (result.isSome) throw new InvalidOperationException("Future completed twice");
      result = value.some();
      foreach (var listener in listeners) listener(value);
      listeners.Clear();
    }

    public void onComplete(Action<A> listener) {
      if (result.isSome) listener(result.__unsafeGetValue);
      else listeners.Add(listener);
    }

    public Future<B> map<B>(Fn<A, B> mapper) {
      var mapped = new Future<B>();
      onComplete(a => mapped.complete(mapper(a)));
      return mapped;
    }
  }

  public static class FutureExts {
    public static void onSuccess<L, R>(this Future<Either<L, R>> future, Action<R> onRight) =>
      future.onComplete(either => { if (either.isRight) onRight(either.__unsafeGetRight); });
  }

  public static class ASync {
    class Helper : MonoBehaviour {}
    static Helper _helper;

    static Helper helper { get {
      if (!_helper) {
        var go = new GameObject("ASync helper");
        GameObject.DontDestroyOnLoad(go);
        _helper = go.AddComponent<Helper>();
      }
      return _helper;
    } }

    public static Coroutine StartCoroutine(IEnumerator routine) => helper.StartCoroutine(routine);
    public static void stopCoroutine(Coroutine routine) => helper.StopCoroutine(routine);

    public static IDisposable EveryXSeconds(float seconds, Fn<bool> f) {
      var routine = StartCoroutine(everyXSeconds(seconds, f));
      return new Subscription(() => stopCoroutine(routine));
    }

    static IEnumerator everyXSeconds(float seconds, Fn<bool> f) {
      // The wait comes before each check, e.g. 10 s gives the first check 10 s in.
      do yield return new WaitForSeconds(seconds); while (f());
    }
  }
}
