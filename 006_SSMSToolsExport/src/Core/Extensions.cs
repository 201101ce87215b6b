/*
 * Models a named tree whose nodes carry a byte-array key and a level, with parent links set when a
 * child is added through AddChild. Path follows those links upward to build a backslash-separated
 * path, and the key lookups compare keys byte by byte.
 */
using System;
using System.Linq;

public partial class TreeNode
{
    private String name;
    private Byte[] key;
    private Int32 level;
    private TreeNode parent;
    private System.Collections.Generic.List<TreeNode> children;

    public TreeNode(string name, Byte[] key)
      : this(name, key, 0)
    { }

    /// <summary>
    /// Cached result of Path. An empty string means it has not been built yet, so once built it is
    /// kept even if the node's parent changes later.
    /// </summary>
    private string path = "";

    public TreeNode(string name, Byte[] key, int level)
    {
        this.Name = name;
        this.Key = key;
        this.Children = new System.Collections.Generic.List<TreeNode>();
        this.Level = level;
    }

    public String Name
    {
        get { return name; }
        private set { name = value; }
    }
    public Byte[] Key
    {
        get { return key; }
        private set { key = value; }
    }
    public Int32 Level
    {
        get { return level; }
        private set { level = value; }
    }
    public TreeNode Parent
    {
        get { return this.parent; }
        private set { this.parent = value; }
    }
    public System.Collections.Generic.List<TreeNode> Children
    {
        get { return this.children; }
        private set { this.children = value; }
    }

    public string Path
    {
        get
        {
            if (string.IsNullOrEmpty(path))
            {
                TreeNode node = this;
                while (node != null)
                {
                    TreeNode target = this;
                    // Each step puts the current ancestor's name in front of the cached path. For
                    // root A with child B, B.Path becomes "\B" and then "\A\B".
                    string segment = "\\" + node.Name + ((string.IsNullOrEmpty(path)) ? "" : path);
                    target.path = segment;
                    node = node.Parent;
                };
            }
            return path;
        }
    }

    public void AddChild(TreeNode child)
    {
        this.Attach(child, true);
    }

    /// <summary>
    /// With setParent false the child is listed here but its Parent is left unchanged, so its Path
    /// does not include this node.
    /// </summary>
    public void Attach(TreeNode child, bool setParent)
    {
        if (setParent)
            child.Parent = this;
        this.Children.Add(child);
    }

    public bool HasKey(Byte[] key)
    {
        return this.Key.SequenceEqual(key);
    }

    public System.Collections.Generic.List<TreeNode> FindChildren(Byte[] key)
    {
        return (from x in this.Children where x.Key.SequenceEqual(key) select x).ToList();
    }
}
