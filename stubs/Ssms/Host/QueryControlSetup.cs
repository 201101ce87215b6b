// Stand-in: part of the SSMS host stand-in. What SSMS does to a query window's editor control when the window
// connects or a query returns: the control gets the connection (server, database) and its first results grid
// (from rows of text: a value reading NULL is a null, whole numbers are numbers), focused as when the user
// right-clicks it for a results grid command.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

namespace Ssms.StandIn
{
    public struct QueryControlSetup
    {
        private readonly SqlScriptEditorControl control;

        public QueryControlSetup(SqlScriptEditorControl control)
        {
            this.control = control;
        }

        public void ConnectTo(string server, string database)
        {
            if (control == null)
            {
                return;
            }
            UIConnectionInfo connection = new UIConnectionInfo { ServerName = server ?? "", UserName = "" };
            connection.AdvancedOptions["DATABASE"] = database ?? "";
            control.Connection = connection;
        }

        public void ShowGrid(List<string[]> rows)
        {
            if (control == null)
            {
                return;
            }
            control.Grids.Clear();
            if (rows == null || rows.Count == 0)
            {
                return;
            }
            List<object[]> values = rows.Skip(1).Select(r => r.Select(Value).ToArray()).ToList();
            control.Grids.Add(new GridControl(rows[0], values) { HasFocus = true });
        }

        private static object Value(string text)
        {
            if (text == "NULL")
            {
                return null;
            }
            return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long number) ? (object)number : text;
        }
    }
}
