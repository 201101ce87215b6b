/// <summary>
/// How a custom folder condition matches an Object Explorer node: by regular expression or by a set of names.
/// </summary>
public enum SelmeTroConditionTypeEnum
{
  Regex,
  Set
}
