/*
 * Marks a value as non-empty; toNonEmpty wraps a list only when it has items and gives None for an
 * empty one.
 */
using System.Collections.Immutable;
using com.beltelor.LORVARELLib.Functional;

namespace com.beltelor.LORVARELLib.Collection {
  public struct NonEmpty<A> {
    public readonly A a;
    public NonEmpty(A a) { this.a = a; }
  }

  public static class NonEmptyExts {
    public static Option<NonEmpty<ImmutableList<A>>> toNonEmpty<A>(this ImmutableList<A> list) =>
      list.IsEmpty ? Option<NonEmpty<ImmutableList<A>>>.None : new NonEmpty<ImmutableList<A>>(list).some();
  }
}
