using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Tuple functionality
/// </summary>
[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "Multiple p types")]
internal sealed class Triple<T0, T1, T2>
{
    /// <summary>
    /// First item in the tuple
    /// </summary>
    private readonly T0 item1;

    /// <summary>
    /// Second item in tuple
    /// </summary>
    private readonly T1 item2;

    /// <summary>
    /// Third item in tuple
    /// </summary>
    private readonly T2 item3;

    /// <summary>
    /// Initializes a new instance of the Triple class
    /// </summary>
    /// <param name="item1">first item in the tuple</param>
    /// <param name="item2">second item in the tuple</param>
    /// <param name="item3">third item in the tuple</param>
    public Triple(T0 item1, T1 item2, T2 item3)
    {
        this.item1 = item1;
        this.item2 = item2;
        this.item3 = item3;
    }

    /// <summary>
    /// Accessor for the first item
    /// </summary>
    /// <returns>first item in the tuple</returns>
    public T0 First()
    {
        return this.item1;
    }

    /// <summary>
    /// Accessor for the second item
    /// </summary>
    /// <returns>second item in the tuple</returns>
    public T1 Second()
    {
        return this.item2;
    }

    /// <summary>
    /// Accessor for the third item
    /// </summary>
    /// <returns>third item in the tuple</returns>
    public T2 Third()
    {
        return this.item3;
    }

    /// <summary>
    /// Determine if objects are equal
    /// </summary>
    /// <param name="obj">object to test for equality</param>
    /// <returns>true if objects are equal, false otherwise</returns>
    public override bool Equals(object obj)
    {
        // If parameter cannot be cast to tuple, return false.
        Triple<T0, T1, T2> tuple = obj as Triple<T0, T1, T2>;
        // This is checked before the null test so that comparing an instance with itself returns
        // true without comparing items.
        if (object.ReferenceEquals(this, tuple))
        {
            return true;
        }

        // The cast to object forces a reference comparison. A null obj, or an object of another
        // type or other generic arguments, arrives here as null from the 'as' cast.
        if ((object)tuple == null)
        {
            return false;
        }

        // Return true if the underlying objects are equal
        return EqualityComparer<T0>.Default.Equals(this.item1, tuple.item1)
            && EqualityComparer<T1>.Default.Equals(this.item2, tuple.item2)
            && EqualityComparer<T2>.Default.Equals(this.item3, tuple.item3);
    }

    /// <summary>    
    /// Custom hashing function  
    /// </summary>
    /// <returns>hashcode</returns>
    public override int GetHashCode()
    {
        // Items are mixed in order, so swapping two items changes the hash. The same default
        // comparers as Equals keep equal triples hashing alike. Arithmetic is unchecked, so
        // overflow wraps. If all three item hashes are 0, the result is ((17*23)*23)*23 = 206839.
        return ((17 * 23 + EqualityComparer<T0>.Default.GetHashCode(this.item1)) * 23 + EqualityComparer<T1>.Default.GetHashCode(this.item2)) * 23 + EqualityComparer<T2>.Default.GetHashCode(this.item3);
    }

    /// <summary>
    /// Overridden string conversion function
    /// </summary>
    /// <returns>string reprsentation of this object</returns>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Uses string.Format")]
    [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.Control.set_Text(System.String)", Justification = "Value does not need to be localized")]
    public override string ToString()
    {
        // Null items are passed as null, which string.Format renders as empty text. For example,
        // (1, null, "a") gives "Item1: 1 Item2:  Item3: a".
        return string.Format(null, "Item1: {0} Item2: {1} Item3: {2}", this.item1 == null ? null : this.item1.ToString(), this.item2 == null ? null : this.item2.ToString(), this.item3 == null ? null : this.item3.ToString());
    }
}
