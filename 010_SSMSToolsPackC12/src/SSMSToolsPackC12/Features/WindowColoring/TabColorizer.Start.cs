using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using SSMSToolsPackFeatures.WindowColoring;

/// <summary>
/// The window colouring's start (the rules, the Tools command, the server-tree painters, the hooks on execution
/// and on text views) and its core: each query window gets the strip of the first rule its server matches (by name,
/// or by regular expression), in the rule's colour, dock and text.
/// </summary>
public partial class TabColorizer
{
    private CommandEvents executeEvents;

    protected internal override void Start()
    {
        serverDatabaseDict = new SortedList<string, ToolbarItem>();
        Init();
        commitChangesForBlank();
        controlsServerColoringRegistry = new ServerTreeHost(this);
        executeEvents = Host.QueryExecuteEvents();
        executeEvents.BeforeExecute += (string guid, int id, object customIn, object customOut, ref bool cancel) => UpdateSlob();
        executeEvents.AfterExecute += (guid, id, customIn, customOut) => OnCommandExecuted(guid, id, ref customIn, ref customOut);
        Host.Editor.ViewActivated.Add(view =>
        {
            UpdateSlob2(view);
            return true;
        });
        tabColoringReady = true;
    }

    /// <summary>The rule a server matches, or null.</summary>
    internal ToolbarItem FindRule(string serverName)
    {
        if (string.IsNullOrEmpty(serverName))
        {
            return null;
        }
        foreach (ToolbarItem rule in serverDatabaseDict.Values)
        {
            bool matches = rule.IsEnabled
                ? Regex.IsMatch(serverName, rule.RawValue, RegexOptions.IgnoreCase)
                : string.Equals(serverName, rule.RawValue, StringComparison.OrdinalIgnoreCase);
            if (matches && rule.IsVisible)
            {
                return rule;
            }
        }
        return null;
    }

    /// <summary>Reads the rules' settings again (before the rules are rebuilt).</summary>
    private void g()
    {
        WindowColoringSettings.a().Reload();
    }

    /// <summary>Puts, updates or removes the strip of every query window (or of the one window given).</summary>
    private void m(Window only)
    {
        foreach (Window window in Host.Dte.Windows)
        {
            if (only != null && window != only)
            {
                continue;
            }
            SqlScriptEditorControl editor = EditorSet.EditorOf(window);
            if (editor == null)
            {
                continue;
            }
            ToolbarItem rule = FindRule(editor.Connection == null ? null : editor.Connection.ServerName);
            C12GroupHeaderControl strip = GetExecutingStyle(editor);
            if (rule == null)
            {
                if (strip != null)
                {
                    editor.Controls.Remove(strip);
                }
                continue;
            }
            DockStyle dock = rule.Dock == DockStyle.None || rule.Dock == DockStyle.Fill ? DockStyle.Top : rule.Dock;
            if (strip == null)
            {
                strip = new C12GroupHeaderControl(dock == DockStyle.Left || dock == DockStyle.Right);
                editor.Controls.Add(strip);
            }
            strip.Dock = dock;
            strip.SetCustomColor(rule.BorderColor);
            strip.SetLabelText(rule.Label, rule.BackColor);
        }
    }

    /// <summary>The execution ended: the tab of the document is coloured as its strip (on the window's thread).</summary>
    private void l(C12GroupHeaderControl strip, Document document)
    {
        if (strip.InvokeRequired)
        {
            strip.BeginInvoke(new Action(() => ChangeTabColor(strip, document)));
            return;
        }
        ChangeTabColor(strip, document);
    }
}
