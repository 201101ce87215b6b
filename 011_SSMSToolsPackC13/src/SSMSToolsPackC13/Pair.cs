/*
 * Holds two values that never change after construction and compares them by value. Equals
 * compares the first values with the default equality comparer for their type, then the second
 * values. GetHashCode combines the hashes of both values. ToString puts both values into a format
 * string. Every constant, index and result flag comes from the shared TableAccessor and
 * StringTable lookups.
 */
using System;
using System.Collections.Generic;

internal sealed class Pair<TFirst, TSecond>
{
    private readonly TFirst first;

    private readonly TSecond second;

    public TFirst GetFirst()
    {
        return first;
    }

    public TSecond GetSecond()
    {
        return second;
    }

    public Pair(TFirst first, TSecond second)
    {
        this.first = first;
        this.second = second;
    }

    public override bool Equals(object obj)
    {
        Pair<TFirst, TSecond> other = obj as Pair<TFirst, TSecond>;
        // The same instance is caught here, before any value is compared; the result comes from
        // the table lookup.
        if ((object)this == (object)other)
        {
            return TableAccessor.IntAt(1) != 0;
        }

        // A null or non-Pair argument, or unequal first values, returns the table-derived result
        // without looking at the second value.
        if (other == null || !EqualityComparer<TFirst>.Default.Equals(first, other.first))
        {
            return TableAccessor.IntAt(0) != 0;
        }

        return EqualityComparer<TSecond>.Default.Equals(second, other.second);
    }

    public override int GetHashCode()
    {
        // Multiply-add mixing: a seed is multiplied and added to the first value's hash, and that
        // total is multiplied again and added to the second value's hash.
        return (TableAccessor.IntAt(18) * TableAccessor.IntAt(3) + EqualityComparer<TFirst>.Default.GetHashCode(first)) * TableAccessor.IntAt(3) + EqualityComparer<TSecond>.Default.GetHashCode(second);
    }

    public override string ToString()
    {
        string text = StringTable.fh(29582);
        object[] array = new object[TableAccessor.IntAt(4)];
        TFirst firstValue = first;
        // A null value becomes a null format argument, so ToString does not throw on it.
        array[TableAccessor.IntAt(0)] = ((firstValue != null) ? firstValue.ToString() : null);
        TSecond secondValue = second;
        array[TableAccessor.IntAt(1)] = ((secondValue != null) ? secondValue.ToString() : null);
        return string.Format(null, text, array);
    }
}
