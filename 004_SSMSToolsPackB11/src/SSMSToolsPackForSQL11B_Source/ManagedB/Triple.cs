/*
 * Holds three read-only values and compares them by value. Equals checks each item in turn with
 * its default equality comparer. GetHashCode folds the item hashes together in order. ToString
 * fills a format from the resource table with each item's text, or null for a null item.
 */
using System;
using System.Collections.Generic;

internal sealed class Triple<T0, T1, T2> {
    private readonly T0 first;
    private readonly T1 second;
    private readonly T2 third;

    public T0 First() {
        return first;
    }

    public T1 Second() {
        return second;
    }

    public T2 Third() {
        return third;
    }

    public Triple(T0 first, T1 second, T2 third) {
        this.first = first;
        this.second = second;
        this.third = third;
    }

    public override bool Equals(object obj) {
        Triple<T0, T1, T2> candidate = obj as Triple<T0, T1, T2>;
        Triple<T0, T1, T2> self = this;
        Triple<T0, T1, T2> other = candidate;
        // Comparison stops at the first item that differs, because of the && chain.
        return (object)self == (object)other || other != null && EqualityComparer<T0>.Default.Equals(first, other.first) && EqualityComparer<T1>.Default.Equals(second, other.second) && EqualityComparer<T2>.Default.Equals(third, other.third);
    }

    public override int GetHashCode() {
        // The running hash is multiplied by ValueDecoder.fh(3) before each item hash is added, so
        // swapping items generally changes the result.
        return ((ValueDecoder.fh(2) * ValueDecoder.fh(3) + EqualityComparer<T0>.Default.GetHashCode(first)) * ValueDecoder.fh(3) + EqualityComparer<T1>.Default.GetHashCode(second)) * ValueDecoder.fh(3) + EqualityComparer<T2>.Default.GetHashCode(third);
    }

    public override string ToString() {
        return string.Format((IFormatProvider)null, ResourceStringLoader.LookupString(36265),
            first != null ? first.ToString() : null,
            second != null ? second.ToString() : null,
            third != null ? third.ToString() : null);
    }
}
