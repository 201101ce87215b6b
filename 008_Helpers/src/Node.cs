/*
 * Tree node holding a label, a byte payload and an index, with a parent link and a child list.
 * Children are matched by payload, compared byte by byte.
 */
using System.Collections.Generic;
using System.Linq;

public class Node {
    public string Label { get; private set; }
    public byte[] Data { get; private set; }
    public int Index { get; private set; }
    public Node Parent { get; private set; }
    public List<Node> Children { get; private set; }
    public string Path {
        get {
            // Built on first read by walking parent links up to the root and prepending each
            // label, so child B of root A gives "(A) | (B)". It is cached and not rebuilt if
            // parents change later.
            if (string.IsNullOrEmpty(this.path)) {
                Node current = this;
                while (current != null) {
                    this.path = "(" + current.Label + ")" + (string.IsNullOrEmpty(this.path) ? "" : " | " + this.path);
                    current = current.Parent;
                }
            }
            return this.path;
        }
    }
    private string path = "";
    public Node(string label, byte[] data) : this(label, data, 0) {
    }
    public Node(string label, byte[] data, int index) {
        this.Label = label;
        this.Data = data;
        this.Children = new List<Node>();
        this.Index = index;
    }
    public void AddChild(Node child) => this.AttachChild(child, false);
    /// <summary>
    /// With keepParent true the child is listed here but its Parent is left as it was, so its Path
    /// does not pass through this node.
    /// </summary>
    public void AttachChild(Node child, bool keepParent) {
        if (!keepParent)
            child.Parent = this;
        this.Children.Add(child);
    }
    public bool HasData(byte[] data) => System.Linq.Enumerable.SequenceEqual(this.Data, data);
    public List<Node> FindChildren(byte[] data) => System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(this.Children, (Node child) => System.Linq.Enumerable.SequenceEqual(child.Data, data)));
}
