/*
 * Extends the base node with a child array, an attached Info object and a full name, and joins a
 * node array into one string of full names. Each state property (IsLeaf, IsRoot and the rest) is
 * virtual and returns a fixed default here, and Depth returns 0. FullName is built on first read
 * and kept.
 */
using System.Text;

internal class SelmeTroTreeNode2 : NodeBase
{
  private NodeInfo info;
  private string fullName;
  public SelmeTroTreeNode2[] Children;

  public virtual int Depth
  {
    get { return 0; }
  }

  public bool HasChildren()
  {
    return Children != null && Children.Length != 0;
  }

  public virtual bool IsLeaf
  {
    get { return false; }
  }

  public virtual bool IsRoot
  {
    get { return false; }
  }

  public virtual bool IsHidden
  {
    get { return false; }
  }

  public virtual bool IsExpanded
  {
    get { return false; }
  }

  public virtual bool IsSelected
  {
    get { return false; }
  }

  public virtual bool IsEnabled
  {
    get { return false; }
  }

  public virtual bool IsVisible
  {
    get { return false; }
  }

  public virtual NodeInfo Info
  {
    get { return info; }
    set { info = value; }
  }

  public override string Name
  {
    get { return base.Name; }
  }

  public virtual string FullName
  {
    get
    {
      // The cached value is kept after the first read, so setting Info later does not change it.
      if (fullName == null)
      {
        if (Info == null)
        {
          fullName = base.Name;
        }
        else
        {
          fullName = base.Name + TextResolver.dk("", 63182) + Info.cm();
        }
      }
      return fullName;
    }
  }

  public SelmeTroTreeNode2()
  {
  }

  public SelmeTroTreeNode2(string name) : base(name)
  {
  }

  protected string BuildNameList(SelmeTroTreeNode2[] nodes)
  {
    StringBuilder builder = new StringBuilder();
    builder.Append(TextResolver.dk("", 61186));
    // Each element is wrapped in the same two TextResolver.dk texts that enclose the whole list,
    // with a third text between elements. A null element leaves only that pair of texts, and an
    // empty array gives just the outer pair.
    for (int i = 0; i < nodes.Length; i++)
    {
      SelmeTroTreeNode2 node = nodes[i];
      if (i > 0)
      {
        builder.Append(TextResolver.dk("", 61869));
      }
      builder.Append(TextResolver.dk("", 61186));
      if (node != null)
      {
        builder.Append(node.FullName);
      }
      builder.Append(TextResolver.dk("", 62239));
    }
    builder.Append(TextResolver.dk("", 62239));
    return builder.ToString();
  }
}
