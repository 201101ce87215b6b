/*
 * Holds two read-only values and compares them by value. Equals uses each item's default equality
 * comparer. GetHashCode combines the two item hashes with values from ValueDecoder.fh. ToString
 * fills a format from the resource table with each item's text, or null for a null item.
 */
using System;
using System.Collections.Generic;

internal sealed class Pair<TFirst, TSecond> {
    private readonly TFirst first;
    private readonly TSecond second;

    public TFirst First() {
        return first;
    }

    public TSecond Second() {
        return second;
    }

    public Pair(TFirst first, TSecond second) {
        this.first = first;
        this.second = second;
    }

    public override bool Equals(object obj) {
        Pair<TFirst, TSecond> candidate = obj as Pair<TFirst, TSecond>;
        Pair<TFirst, TSecond> self = this;
        Pair<TFirst, TSecond> other = candidate;
        // A reference match returns true at once. Otherwise obj must be a Pair with the same type
        // arguments, so null or any other type gives false.
        return (object)self == (object)other || other != null && EqualityComparer<TFirst>.Default.Equals(first, other.first) && EqualityComparer<TSecond>.Default.Equals(second, other.second);
    }

    public override int GetHashCode() {
        return (ValueDecoder.fh(6) * ValueDecoder.fh(3) + EqualityComparer<TFirst>.Default.GetHashCode(first)) * ValueDecoder.fh(3) + EqualityComparer<TSecond>.Default.GetHashCode(second);
    }

    public override string ToString() {
        return string.Format((IFormatProvider)null, ResourceStringLoader.LookupString(36221),
            first != null ? first.ToString() : null,
            second != null ? second.ToString() : null);
    }
}
