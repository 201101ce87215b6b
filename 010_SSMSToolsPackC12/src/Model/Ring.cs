using System;

/// <summary>
/// One results-grid column: its category (<see cref="Span"/>, an ARGB colour) and its CLR type.
/// </summary>
public class Ring
{
    public Span c;
    public Type d;

    public Ring(Span category, Type type)
    {
        c = category;
        d = type;
    }

    public Span Category
    {
        get { return c; }
    }
}
