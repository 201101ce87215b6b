/*
 * Holds a read-only pair of values with value equality. Two pairs are equal when both components
 * match under their types' default equality comparers, and the hash code mixes both component
 * hashes so that equal pairs hash alike.
 */
using System;
using System.Collections.Generic;

internal sealed class TwoValues<T1, T2>
{
  private readonly T1 first;
  private readonly T2 second;
  public T1 First() => first;
  public T2 Second() => second;
  public TwoValues(T1 first, T2 second)
  {
    this.first = first;
    this.second = second;
  }
  public override bool Equals(object obj)
  {
    TwoValues<T1, T2> other = obj as TwoValues<T1, T2>;
    // The reference check comes first so a pair always equals itself; the as-cast yields null for
    // a null argument or another type, which makes those unequal.
    if ((object) this == (object) other)
      return true;
    return other != null && EqualityComparer<T1>.Default.Equals(first, other.first) && EqualityComparer<T2>.Default.Equals(second, other.second);
  }
  public override int GetHashCode() => (ConstantLookup.GetInt(18) * ConstantLookup.GetInt(3) + EqualityComparer<T1>.Default.GetHashCode(first)) * ConstantLookup.GetInt(3) + EqualityComparer<T2>.Default.GetHashCode(second);
  public override string ToString()
  {
    object[] values = new object[ConstantLookup.GetInt(4)];
    values[ConstantLookup.GetInt(0)] = first != null ? first.ToString() : null;
    values[ConstantLookup.GetInt(1)] = second != null ? second.ToString() : null;
    return string.Format((IFormatProvider) null, StringTable.GetString(7444), values);
  }
}
