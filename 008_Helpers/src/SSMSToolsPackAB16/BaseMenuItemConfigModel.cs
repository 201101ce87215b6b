/*
 * Pairs a ValueKind options value with a target Type through plain get and set properties, with no
 * checks.
 */
using System;

public class TypeBinding
{
    private ValueKind _options;
    private Type _targetType;

    public ValueKind Options
    {
        get { return _options; }
        set { _options = value; }
    }

    public Type TargetType
    {
        get { return _targetType; }
        set { _targetType = value; }
    }
}
