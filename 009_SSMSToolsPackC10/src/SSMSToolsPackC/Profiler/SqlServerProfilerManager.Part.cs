using System;
using System.Data;
using System.Linq;

/// <summary>
/// The rest of ScriptGenerator: with several databases, the objects selected in the first one (by schema and
/// name) are the ones searched in each.
/// </summary>
public partial class ScriptGenerator
{
	private void ApplySelectionToAllDatabases(RegisteredServerNode node)
	{
		RegisteredServerNode first = node.Group.Databases[0];
		if (first != node && first.Data != null)
		{
			DataTable source = first.Data.Tables[StringLookup.Get(5596)];
			foreach (DataRow row in node.Data.Tables[StringLookup.Get(5596)].Rows)
			{
				DataRow match = source.Rows.Cast<DataRow>().FirstOrDefault(r => Equals(r[StringLookup.Get(465)], row[StringLookup.Get(465)]) && Equals(r[StringLookup.Get(476)], row[StringLookup.Get(476)]));
				row[StringLookup.Get(5693)] = match != null && Convert.ToBoolean(match[StringLookup.Get(5693)]);
			}
		}
		RemoveUnselectedObjects(node);
	}
}
