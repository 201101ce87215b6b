using System;
using System.Collections.Generic;
/// <summary>
/// An immutable holder of three values with value equality. Equals compares each component with its
/// default equality comparer, and GetHashCode folds the three component hashes through a
/// multiply-and-add chain, so equal triples produce equal hashes. ToString passes the components'
/// strings to a format string, with null for any null component.
/// </summary>
internal sealed class Triple<T0, T1, T2>
{
  private readonly T0 first;

  private readonly T1 second;

  private readonly T2 third;

  public T0 GetFirst()
  {
    return this.first;
  }

  public T1 GetSecond()
  {
    return this.second;
  }

  public T2 GetThird()
  {
    return this.third;
  }

  public Triple(T0 first, T1 second, T2 third)
  {
    this.first = first;
    this.second = second;
    this.third = third;
  }

  public override bool Equals(object obj)
  {
    Triple<T0, T1, T2> other = obj as Triple<T0, T1, T2>;
    // The reference check handles the same instance first; an obj of another type becomes null
    // through the `as` cast and fails the next test.
    if ((object)this == (object)other)
    {
      return IntConstants.fj(1) != 0;
    }
    if (other == null)
    {
      return IntConstants.fj(0) != 0;
    }
    return EqualityComparer<T0>.Default.Equals(this.first, other.first)
      && EqualityComparer<T1>.Default.Equals(this.second, other.second)
      && EqualityComparer<T2>.Default.Equals(this.third, other.third);
  }

  public override int GetHashCode()
  {
    return ((IntConstants.fj(2) * IntConstants.fj(3) + EqualityComparer<T0>.Default.GetHashCode(this.first)) * IntConstants.fj(3) + EqualityComparer<T1>.Default.GetHashCode(this.second)) * IntConstants.fj(3) + EqualityComparer<T2>.Default.GetHashCode(this.third);
  }

  public override string ToString()
  {
    string format = StringTable.ff(33938);
    object[] args = new object[IntConstants.fj(4)];
    args[IntConstants.fj(0)] = this.first != null ? this.first.ToString() : null;
    args[IntConstants.fj(1)] = this.second != null ? this.second.ToString() : null;
    args[IntConstants.fj(5)] = this.third != null ? this.third.ToString() : null;
    // Passing a null provider makes string.Format use the current culture.
    return string.Format(null, format, args);
  }
}
