using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Xml.Linq;
using SSMSToolsPackFeatures.OeCustomFolders;

/// <summary>
/// The custom folder half of <see cref="ExplorerState"/>: one Object Explorer custom folder (name, sort weight,
/// recursive and auto-sub flags, node type code) with its conditions (<see cref="ExplorerState.Ents"/>), and its
/// <c>TreeNodeTypeId</c> XML element.
/// </summary>
internal sealed partial class ExplorerState
{
    private string name;
    private int sortWeight;
    private int recursive;
    private bool autoSub;
    private int code;

    public ExplorerState(string name)
    {
        this.name = name;
        this.Ents = new BindingList<CustomFolder>();
    }

    // Name.
    public string a() => this.name;

    public void b(string value) => this.name = value;

    public string e() => this.name;

    public string getNode() => this.name;

    // Node type code (also the folder's image key).
    public int c() => this.code;

    public int getValidatableObject() => this.code;

    public string getExceptionMessage() => this.ConcatenateAllEntryObjectsToText();

    // Sort weight.
    public int i() => this.sortWeight;

    public void j(int value) => this.sortWeight = value;

    // Recursive.
    public int g() => this.recursive;

    public void h(int value) => this.recursive = value;

    // Automatic sub folders.
    public bool AutoSubFolders => this.autoSub;

    public void l(bool value) => this.autoSub = value;

    // Whether the folder takes the Object Explorer item (one of its conditions handles it).
    public bool s(Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INavigableItem item) => this.IsEnabled(item);

    // Conditions.
    public BindingList<CustomFolder> m() => this.Ents;

    public void n(CustomFolder condition) => this.AddEntry(condition);

    public string r()
    {
        return string.Format(CultureInfo.InvariantCulture, "<TreeNodeTypeId name=\"{0}\" code=\"{1}\" sort=\"{2}\" recursive=\"{3}\" autoSub=\"{4}\">",
            SecurityElement.Escape(this.name), this.code, this.sortWeight, this.recursive, this.autoSub)
            + string.Concat(this.Ents.Select(entry => entry.GetLabel())) + "</TreeNodeTypeId>";
    }

    public static ExplorerState q(XElement element)
    {
        ExplorerState state = new ExplorerState((string)element.Attribute("name") ?? "");
        state.code = (int?)element.Attribute("code") ?? 0;
        state.sortWeight = (int?)element.Attribute("sort") ?? 0;
        state.recursive = (int?)element.Attribute("recursive") ?? 0;
        state.autoSub = (bool?)element.Attribute("autoSub") ?? false;
        foreach (XElement rule in element.Elements("rule"))
        {
            state.AddEntry(new CustomFolderCondition((SelmeTroConditionTypeEnum)(int)rule.Attribute("conditionType"), (string)rule.Attribute("match")));
        }
        return state;
    }
}
