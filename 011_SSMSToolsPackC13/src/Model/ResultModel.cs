using System;

/// <summary>What a grid column's statistic is: its panel kind and colour (<c>c</c>), its value kind and CLR type.</summary>
public sealed class ResultModel
{
    public ResultModel(ColumnId panel, ValueKind kind, Type dataType)
    {
        c = panel;
        Kind = kind;
        DataType = dataType;
    }

    public ColumnId c { get; }

    public ValueKind Kind { get; }

    public Type DataType { get; }

    /// <summary>The statistic of a column of the given CLR type.</summary>
    public static ResultModel For(Type type)
    {
        if (type == typeof(byte[]))
        {
            return new ResultModel(ColumnId.Image, ValueKind.Binary, type);
        }
        if (type == typeof(double) || type == typeof(float) || type == typeof(decimal))
        {
            return new ResultModel(ColumnId.Null, ValueKind.Decimal, type);
        }
        if (type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(DateTimeOffset))
        {
            return new ResultModel(ColumnId.Flagged, ValueKind.Temporal, type);
        }
        if (type == typeof(string))
        {
            return new ResultModel(ColumnId.Cell, ValueKind.Text, type);
        }
        return new ResultModel(ColumnId.Variables, ValueKind.Integer, type);
    }
}
