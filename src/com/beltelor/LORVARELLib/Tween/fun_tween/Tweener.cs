/*
 * Eased tweens run as coroutines. A Tweener turns progress from 0 to 1, passed through an ease,
 * into a setter such as a transform's scale over a duration. TweenManager plays it on the ASync
 * helper, first stopping any run and resetting to 0, then adding frame time until progress reaches
 * 1.
 */
using System;
using System.Collections;
using com.beltelor.LORVARELLib.Concurrent;
using UnityEngine;

namespace com.beltelor.LORVARELLib.Tween.fun_tween {
  public delegate float Ease(float t);

  public static class Eases {
    public static readonly Ease elasticOut = t =>
      t <= 0 || t >= 1 ? t : (float) (Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
  }

  public class Tweener {
    public readonly Action<float> setProgress;
    public readonly float duration;

    Tweener(Action<float> setProgress, float duration) { this.setProgress = setProgress; this.duration = duration; }

    public static Tweener tweenScale(Transform transform, Vector3 from, Vector3 to, Ease ease, float duration) =>
      new Tweener(p => transform.localScale = Vector3.LerpUnclamped(from, to, ease(p)), duration);

    public TweenManager managed() => new TweenManager(this);
  }

  public class TweenManager {
    readonly Tweener tweener;
    Coroutine running;

    public TweenManager(Tweener tweener) { this.tweener = tweener; }

    public void play() {
      rewind();
      running = ASync.StartCoroutine(run());
    }

    public void rewind() {
      if (running != null) ASync.stopCoroutine(running);
      running = null;
      tweener.setProgress(0);
    }

    IEnumerator run() {
      for (var t = 0f; t < tweener.duration;) {
        yield return null;
        t += Time.deltaTime;
        tweener.setProgress(Math.Min(t / tweener.duration, 1));
      }
    }
  }
}
