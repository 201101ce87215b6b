using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// An immutable holder of three values
/// </summary>
internal sealed class Triple<T1, T2, T3>
{
	/// <summary>
	/// The fields are readonly, so equality and the hash code stay fixed for element types that are
	/// themselves immutable.
	/// </summary>
	private readonly T1 _first;
	private readonly T2 _second;
	private readonly T3 _third;

	/// <summary>
	/// Item #1
	/// </summary>
	public T1 GetFirst()
	{
		return _first;
	}

	/// <summary>
	/// Item #2
	/// </summary>
	public T2 GetSecond()
	{
		return _second;
	}

	/// <summary>
	/// Item #3
	/// </summary>
	public T3 GetThird()
	{
		return _third;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="Triple{T1,T2,T3}" /> class.
	/// </summary>
	public Triple(T1 first, T2 second, T3 third)
	{
		_first = first;
		_second = second;
		_third = third;
	}

	/// <summary>
	/// Check by value-type semantics
	/// </summary>
	public override bool Equals(object obj)
	{
    	if (ReferenceEquals(this, obj)) return true;
    	// Because the class is sealed and the check uses the exact type arguments, a triple with
    	// different type arguments is never equal.
    	Triple<T1, T2, T3> other = obj as Triple<T1,T2,T3>;
    	if (other == null) return false;
    	// The default comparer handles null elements and uses IEquatable where it is available.
    	if (!EqualityComparer<T1>.Default.Equals(_first, other._first)) return false;
    	if (!EqualityComparer<T2>.Default.Equals(_second, other._second)) return false;
    	return EqualityComparer<T3>.Default.Equals(_third, other._third);
	}

	/// <summary>
	/// Calculates a hashcode for this instance
	/// </summary>
	public override int GetHashCode()
	{
		// With element hashes 1, 2 and 3: (391+1)*23 = 9016, then (9016+2)*23 = 207414, then +3 =
		// 207417. Overflow wraps in an unchecked context, and a null element counts as 0.
		return ((17 * 23 + EqualityComparer<T1>.Default.GetHashCode(_first)) * 23 +  EqualityComparer<T2>.Default.GetHashCode(_second)) * 23 + EqualityComparer<T3>.Default.GetHashCode(_third);
	}

	/// <summary>
	/// Returns a string output of the instance
	/// </summary>
	public override string ToString()
	{
		return String.Format("[Tripple | {0} | {1} | {2}]", _first, _second, _third);
	}
}
/// <summary>
/// An immutable holder of two values
/// </summary>
internal sealed class Pair<T1, T2>
{
    private readonly T1 _first;
	private readonly T2 _second;

	/// <summary>
	/// Item #1
	/// </summary>
	public T1 GetFirst() {
		return _first;
	}

	/// <summary>
	/// Item #2
	/// </summary>
	public T2 GetSecond() {
		return _second;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="Pair{T1,T2}" /> class.
	/// </summary>
	public Pair(T1 first, T2 second) {
		_first = first;
		_second = second;
	}

	/// <summary>
	/// Check by value-type semantics
	/// </summary>
	public override bool Equals(object obj) {
		if (ReferenceEquals(this, obj)) return true;
    	Pair<T1, T2> other = obj as Pair<T1,T2>;
    	if (other == null) return false;
    	if (!EqualityComparer<T1>.Default.Equals(_first, other._first)) return false;
		return EqualityComparer<T2>.Default.Equals(_second, other._second);
	}

	/// <summary>
	/// Calculates a hashcode for this instance
	/// </summary>
	public override int GetHashCode() {
		// With element hashes 1 and 2: (391+1)*23 + 2 = 9018.
		return (17 * 23 + EqualityComparer<T1>.Default.GetHashCode(_first)) * 23 +  EqualityComparer<T2>.Default.GetHashCode(_second);
	}

	/// <summary>
	/// Returns a string output of the instance
	/// </summary>
	public override string ToString() {
		return String.Format("[Pair | {0} | {1}]", _first, _second);
	} }
