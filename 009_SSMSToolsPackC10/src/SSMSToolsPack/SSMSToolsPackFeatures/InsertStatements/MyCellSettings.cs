/*
 * Holds an integer option and two strings that are set once, through private setters called only
 * from the constructor. After construction the values can only be read back through the Get
 * methods.
 */
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;

internal sealed class SettingsSnapshot
{
    private int option;
    private string label;
    private string text;

    /// <summary>
    /// Arguments are stored without checks, so a null string stays null and GetLabel or GetText
    /// returns it unchanged.
    /// </summary>
    public SettingsSnapshot(int iGridTag, string gridPrefix, string gridSuffix)
    {
        this.SetOption(iGridTag);
        this.SetLabel(gridPrefix);
        this.SetText(gridSuffix);
    }

    public int GetOption()
    {
        int result = this.option;
        return result;
    }


    private void SetOption(int value)
    {
        this.option = value;
    }

    public string GetLabel()
    {
        string result = this.label;
        return result;
    }


    private void SetLabel(string value)
    {
        this.label = value;
    }

    public string GetText()
    {
        string result = this.text;
        return result;
    }


    private void SetText(string value)
    {
        this.text = value;
    }

    public override string ToString()
    {
        return "(" + GetLabel() + ", " + GetText() + ", ";
    }
}
