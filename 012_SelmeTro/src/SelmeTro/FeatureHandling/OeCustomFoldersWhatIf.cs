/*
 * Holds a name and value pair as a custom folder. Name combines the raw strings, while GetLabel
 * combines their XML-escaped forms.
 */
using System.Security;

internal sealed class NameValueSetting : CustomFolder
{
  private string name;

  private string value;

  public override string Name
  {
    get
    {
      return "" + this.name + "" + this.value;
    }
  }

  public NameValueSetting(string name, string value)
  {
    this.name = name;
    this.value = value;
  }

  public override string GetLabel()
  {
    return "" + SecurityElement.Escape(this.name) + "" + SecurityElement.Escape(this.value) + "";
  }
}
