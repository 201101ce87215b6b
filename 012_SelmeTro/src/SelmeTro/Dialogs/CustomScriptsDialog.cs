using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.RunCustomScript;

/// <summary>
/// The custom scripts options (Run Custom Script settings): the Enabled switch and the named scripts. A script has
/// a name, its SQL (which may hold the tokens ##SERVER##, ##DATABASE##, ##USER## and ##OBJECT##), whether it is
/// executed once written and whether it opens its own query window; Save stores the script under its name (a new
/// name adds one), Remove deletes the script of that name. OK saves, Cancel forgets the changes.
/// </summary>
public class CustomScriptsDialog : SettingsPropertyDialog
{
    private readonly ListBox scriptList;
    private readonly TextBox nameTextBox;
    private readonly TextBox sqlTextBox;
    private readonly CheckBox runCheckBox;
    private readonly CheckBox externalCheckBox;

    public CustomScriptsDialog(ReplacementTextProvider replacementTextProvider)
        : base("Custom Scripts", RunCustomScriptSettings.Current)
    {
        GroupBox scripts = new GroupBox { Name = "scriptsGroup", Text = "Scripts", Dock = DockStyle.Top, Height = 300 };
        scriptList = new ListBox { Name = "scriptList", Left = 10, Top = 20, Width = 150, Height = 270 };
        scripts.Controls.Add(scriptList);
        scripts.Controls.Add(new Label { Text = "Name:", Left = 170, Top = 22, AutoSize = true });
        nameTextBox = new TextBox { Name = "nameTextBox", Left = 230, Top = 20, Width = 300 };
        scripts.Controls.Add(nameTextBox);
        sqlTextBox = new TextBox { Name = "sqlTextBox", Left = 170, Top = 50, Width = 360, Height = 170, Multiline = true, ScrollBars = ScrollBars.Both };
        scripts.Controls.Add(sqlTextBox);
        runCheckBox = new CheckBox { Name = "runCheckBox", Text = "Execute the script", Left = 170, Top = 228, AutoSize = true, Checked = true };
        externalCheckBox = new CheckBox { Name = "externalCheckBox", Text = "Open in a new query window", Left = 330, Top = 228, AutoSize = true };
        scripts.Controls.Add(runCheckBox);
        scripts.Controls.Add(externalCheckBox);
        Button saveButton = new Button { Name = "saveScriptButton", Text = "Save", Left = 370, Top = 258 };
        Button removeButton = new Button { Name = "removeScriptButton", Text = "Remove", Left = 455, Top = 258 };
        saveButton.Click += (s, e) => SaveScript();
        removeButton.Click += (s, e) => RemoveScript();
        scripts.Controls.Add(saveButton);
        scripts.Controls.Add(removeButton);
        scriptList.SelectedIndexChanged += (s, e) => ShowScript(scriptList.SelectedIndex);
        Controls.Add(scripts);
        scripts.BringToFront();
        FillList();
    }

    private static RunCustomScriptSettings Settings => RunCustomScriptSettings.Current;

    private static StringCollection[] Lists => new[] { Settings.ScriptNames, Settings.ScriptSQL, Settings.RunScript, Settings.External, Settings.ScriptNodes, Settings.ScriptPosition };

    private void FillList()
    {
        scriptList.Items.Clear();
        foreach (string name in Settings.ScriptNames)
        {
            scriptList.Items.Add(name);
        }
    }

    private void ShowScript(int index)
    {
        if (index < 0 || index >= Settings.ScriptNames.Count)
        {
            return;
        }
        ScriptSetting script = new ScriptSetting(Settings.ScriptNames[index]);
        nameTextBox.Text = script.GetScriptName();
        sqlTextBox.Text = script.GetScriptSql();
        runCheckBox.Checked = script.GetRunScript();
        externalCheckBox.Checked = script.IsExternal();
    }

    private void SaveScript()
    {
        string name = nameTextBox.Text.Trim();
        if (name.Length == 0)
        {
            return;
        }
        // The six lists run in step: a script is one index in each.
        int count = Settings.ScriptNames.Count;
        foreach (StringCollection list in Lists.Skip(1))
        {
            while (list.Count < count)
            {
                list.Add(list == Settings.RunScript ? "True" : list == Settings.External ? "False" : list == Settings.ScriptPosition ? (list.Count + 1).ToString() : list == Settings.ScriptNodes ? "0" : "");
            }
        }
        int index = Settings.ScriptNames.IndexOf(name);
        if (index < 0)
        {
            Settings.ScriptNames.Add(name);
            Settings.ScriptSQL.Add(sqlTextBox.Text);
            Settings.RunScript.Add(runCheckBox.Checked.ToString());
            Settings.External.Add(externalCheckBox.Checked.ToString());
            Settings.ScriptNodes.Add("0");
            Settings.ScriptPosition.Add((count + 1).ToString());
        }
        else
        {
            Settings.ScriptSQL[index] = sqlTextBox.Text;
            Settings.RunScript[index] = runCheckBox.Checked.ToString();
            Settings.External[index] = externalCheckBox.Checked.ToString();
        }
        MarkChanged();
        FillList();
    }

    // Lists changed in place are set again, so that saving writes them (Mono saves only values that were set).
    private static void MarkChanged()
    {
        RunCustomScriptSettings settings = Settings;
        settings.ScriptNames = settings.ScriptNames;
        settings.ScriptSQL = settings.ScriptSQL;
        settings.RunScript = settings.RunScript;
        settings.External = settings.External;
        settings.ScriptNodes = settings.ScriptNodes;
        settings.ScriptPosition = settings.ScriptPosition;
    }

    private void RemoveScript()
    {
        int index = Settings.ScriptNames.IndexOf(nameTextBox.Text.Trim());
        if (index < 0)
        {
            return;
        }
        foreach (StringCollection list in Lists)
        {
            if (index < list.Count)
            {
                list.RemoveAt(index);
            }
        }
        MarkChanged();
        FillList();
    }
}
