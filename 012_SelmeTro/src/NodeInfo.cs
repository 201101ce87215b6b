/// <summary>
/// What qualifies a tree node's name (its schema or owner); <see cref="cm"/> is the qualifier's text.
/// </summary>
internal class NodeInfo
{
  private readonly string qualifier;

  public NodeInfo(string qualifier)
  {
    this.qualifier = qualifier;
  }

  public string cm()
  {
    return qualifier;
  }
}
