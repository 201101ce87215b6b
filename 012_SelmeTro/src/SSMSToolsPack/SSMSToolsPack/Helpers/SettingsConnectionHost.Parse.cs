using System.Collections.Generic;
using System.IO;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.SqlServer.TransactSql.ScriptDom;

/// <summary>
/// The other half of <see cref="SettingsConnectionHost"/>: the connection of a query window, and the parse of a
/// query buffer (the script's fragment or its first error, and the table variables it declares).
/// </summary>
public partial class SettingsConnectionHost
{
	internal static UIConnectionInfo GetWindowConnection(Window window)
	{
		return (window?.Object as SqlScriptEditorControl)?.Connection;
	}

	internal static ScriptParseResult GetParseResult(EditPoint start, EditPoint end, int caretLine, int caretColumn)
	{
		var result = new ScriptParseResult();
		var fragment = new TSql160Parser(true).Parse(new StringReader(start.GetText(end)), out IList<ParseError> errors);
		if (errors.Count > 0)
		{
			result.SetParseError(errors[0]);
			return result;
		}
		result.SetFragment(fragment);
		var variables = new VariableCollector(false);
		fragment.Accept(variables);
		result.GetItems().AddRange(variables.GetVariables());
		return result;
	}
}
