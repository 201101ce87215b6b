/*
 * Settable pair linking a ColumnKind value with a .NET Type.
 */
using System;

public class TypeBinding
{
	private ColumnKind info;

	private Type valueType;

	public ColumnKind Info
	{
		get
		{
			return info;
		}
		set
		{
			info = value;
		}
	}

	public Type ValueType
	{
		get
		{
			return valueType;
		}
		set
		{
			valueType = value;
		}
	}
}
