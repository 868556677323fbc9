/*
 * Functional basics: Fn delegates, a Ref value cell, Option for a value that may be absent and
 * Either for one of two results. Option's default is None, and its enumerator yields the value
 * once or nothing, so foreach over it runs its body only when a value is there.
 */
using System;
using System.Collections.Generic;

namespace com.beltelor.LORVARELLib.Functional {
  public delegate A Fn<A>();
  public delegate B Fn<A, B>(A a);
  public delegate C Fn<A, B, C>(A a, B b);

  public interface Ref<A> { A value { get; set; } }

  public struct Option<A> {
    public static readonly Option<A> None = new Option<A>();
    public readonly bool isSome;
    readonly A value;

    public Option(A value) { this.value = value; isSome = true; }

    public bool isNone => !isSome;
    public A __unsafeGetValue => value;
    /// <summary>
    /// get throws on None; __unsafeGetValue gives default(A) instead.
    /// </summary>
    public A get => isSome ? value : throw new InvalidOperationException("get on None");
    public bool exists(Fn<A, bool> predicate) => isSome && predicate(value);
    public IEnumerator<A> GetEnumerator() { if (isSome) yield return value; }
  }

  public struct Either<A, B> {
    readonly A left;
    readonly B right;
    public readonly bool isRight;

    Either(A left, B right, bool isRight) { this.left = left; this.right = right; this.isRight = isRight; }

    public static Either<A, B> Left(A left) => new Either<A, B>(left, default, false);
    public static Either<A, B> Right(B right) => new Either<A, B>(default, right, true);
    public bool isLeft => !isRight;
    public A __unsafeGetLeft => left;
    public B __unsafeGetRight => right;
  }

  public static class F {
    public static Option<A> some<A>(this A value) => new Option<A>(value);
  }
}
