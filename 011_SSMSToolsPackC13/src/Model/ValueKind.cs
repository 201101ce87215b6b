/// <summary>The kind of values of a grid column, by the SQL type.</summary>
public enum ValueKind
{
    Binary,
    Decimal,
    Integer,
    Temporal,
    Text
}
