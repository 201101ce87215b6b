using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

public partial class ServerEntryControl : UserControl
{
    private int markingWidth;
    private ServerInfo serverInfo;

    private int GetMarkingWidth()
    {
        return markingWidth;
    }

    private void SetMarkingWidth(int width)
    {
        markingWidth = width;
    }

    private void SetConnectionToViewModel(ServerInfo info)
    {
        serverInfo = info;
    }

    internal ServerInfo ConnectionToViewModel()
    {
        return serverInfo;
    }

    private void OnMarkingMouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button != MouseButtons.Left) return;
        try
        {
            pnlMarking.Width += 25;
            (Parent?.Parent as ServerListPanel)?.e();
            DoDragDrop(this, DragDropEffects.Move);
        }
        finally
        {
            pnlMarking.Width = GetMarkingWidth();
        }
    }

    private void SetConnectionModel(ServerInfo info)
    {
        SetConnectionToViewModel(info);
        txtServer.Text = ConnectionToViewModel()?.c?.ServerNameNoDot;
        txtDatabase.Text = UIConnectionInfoUtil.GetDatabaseName(ConnectionToViewModel()?.c) ?? "";
        txtUser.Text = ConnectionToViewModel()?.c?.UserName;
        if (info.d != Color.Transparent)
        {
            pnlMarking.BackColor = info.d;
        }
        else
        {
            pnlMarking.BorderStyle = BorderStyle.FixedSingle;
        }

        using (var graphics = CreateGraphics())
        {
            var size = TextRenderer.MeasureText(txtServer.Text, txtServer.Font);
            int serverNameWidg = size.Width;
            size = TextRenderer.MeasureText(txtDatabase.Text, txtDatabase.Font);
            int databaseNameWidg = size.Width;
            size = TextRenderer.MeasureText(txtUser.Text, txtUser.Font);
            int userNameWidg = size.Width;
            int maxWid = Math.Max(serverNameWidg, Math.Max(databaseNameWidg, userNameWidg)) + 22;
            if (maxWid < txtServer.Width)
            {
                Width -= txtServer.Width - maxWid;
            }
        }
    }

    private void OpenScriptRequested(object sender, EventArgs e)
    {
        OpenNewScript();
    }

    private void ChangeConnectionRequested(object sender, EventArgs e)
    {
        ChangeConnection();
    }

    private void QueryRequested(object sender, EventArgs e)
    {
        o();
    }

    private void ConfirmRequested(object sender, EventArgs e)
    {
        ConfirmSelection();
    }

    private void btnQuery_Click(object sender, EventArgs e)
    {
        o();
    }

    private void btnSwitch_Click(object sender, EventArgs e)
    {
        OpenNewScript();
    }

    private void btnCopyFrom_Click(object sender, EventArgs e)
    {
        ChangeConnection();
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        ConfirmSelection();
    }

    private void OpenNewScript()
    {
        if (ConnectionToViewModel()?.c != null)
        {
            Doublet.ScriptEditorService.CreateNewBlankScript(ScriptType.Sql, ConnectionToViewModel().c, null);
        }
    }

    private void ChangeConnection()
    {
        if (ConnectionToViewModel()?.c != null)
        {
            bnd.z.j(ConnectionToViewModel().c);
        }
    }

    private void ConfirmSelection()
    {
        if (MessageBox.Show("Переключиться на это подключение?", "Подтверждение", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
        {
            (Parent?.Parent as ServerListPanel)?.d(ConnectionToViewModel());
        }
    }
}
