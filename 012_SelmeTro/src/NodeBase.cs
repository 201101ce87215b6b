/// <summary>
/// Stores a node name (empty by default), a parent link and packed flags, so 0x05000010 splits into
/// kind 5 (top 8 bits) and payload 16 (low 24 bits).
/// </summary>
internal class NodeBase
{
  private string name;
  public SelmeTroTreeNode2 Parent;
  private int flags;

  public int GetFlags()
  {
    return flags;
  }

  public void SetFlags(int value)
  {
    flags = value;
  }

  public int GetKind()
  {
    return GetFlags() >> 24;
  }

  public int GetPayload()
  {
    return GetFlags() & 0xFFFFFF;
  }

  public virtual string Name
  {
    get { return name; }
    set { name = value; }
  }

  public NodeBase()
  {
    name = "";
  }

  public NodeBase(string name)
  {
    this.name = name;
  }
}
