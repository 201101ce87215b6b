/*
 * Declares a class with only an empty constructor and no state.
 */
using Microsoft.SqlServer.Management.UI.Grid;

public class EmptyHost
{
	public EmptyHost()
	{
	}
}
