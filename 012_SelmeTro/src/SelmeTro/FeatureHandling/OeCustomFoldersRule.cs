/*
 * Represents a custom folder rule made of a condition type and a match string, both set once by
 * the constructor. Name joins them with a dot, while GetLabel turns them into a one-element XML
 * rule for serialization.
 */
using System.Security;
using SSMSToolsPackFeatures.OeCustomFolders;

internal sealed class CustomFolderCondition : CustomFolder
{
  private SelmeTroConditionTypeEnum conditionType;

  private string value;

  public override string Name
  {
    get
    {
      // The match text is used raw here, so unlike the label it is not XML-escaped.
      return $"{this.GetConditionType()}.{this.GetValue()}";
    }
  }

  public SelmeTroConditionTypeEnum GetConditionType()
  {
    return this.conditionType;
  }

  private void SetConditionType(SelmeTroConditionTypeEnum conditionType)
  {
    this.conditionType = conditionType;
  }

  public string GetValue()
  {
    return this.value;
  }

  private void SetValue(string value)
  {
    this.value = value;
  }

  public CustomFolderCondition(SelmeTroConditionTypeEnum conditionType, string match)
  {
    this.SetValue(match);
    this.SetConditionType(conditionType);
  }

  /// <summary>
  /// Gets an XML text representation of this rule.
  /// </summary>
  public override string GetLabel()
  {
    // The enum is written as its integer value, and the match is escaped so that quotes,
    // ampersands or angle brackets cannot break the attribute.
    return $"<rule conditionType=\"{((int) this.GetConditionType()).ToString()}\" match=\"{SecurityElement.Escape(this.GetValue())}\" />";
  }
}
