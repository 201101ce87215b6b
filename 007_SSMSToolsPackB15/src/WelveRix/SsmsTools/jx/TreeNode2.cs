/*
 * Builds a tree of named nodes that each carry a byte array and a level number, linking children
 * to parents so a node can report its bracketed path from the root. Children are added through
 * AttachChild, which also sets the child's parent unless told not to. Lookups compare byte arrays
 * element by element rather than by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
public class TreeNode2
{
    private string name;
    private byte[] data;
    private int level;
    private TreeNode2 parent;
    private List<TreeNode2> children;

    public TreeNode2(string name, byte[] data) : this(name, data, 0)
    {
    }
    private string path = "";
    public TreeNode2(string name, byte[] data, int level)
    {
    Name = name;
	Data = data;
	Level = level;
	Children = new List<TreeNode2>();
    }

    public string Name
    {
        get{return name;}
        private set{name = value;}
    }


    public byte[] Data
    {
        get{return data;}
        private set{data = value;}
    }


    public int Level
    {
        get{return level;}
        private set{level = value;}
    }

    public TreeNode2 Parent
    {
        get{return this.parent;}
        private set{this.parent = value;}
    }


    public List<TreeNode2> Children
    {
        get{return this.children;}
        private set{this.children = value;}
    }

    //trace het pad tot het eerste object naar dit object
    public string Path
    {
        get
        {
            // The path is built once and cached in the field, so later reads return the stored
            // string even if parents are attached afterward.
            if(!string.IsNullOrEmpty(path))
            {
                return path;
            }
            
            TreeNode2 node = this;
            
            while(node != null)
            {
                // Walks upward, prefixing each name: for a child b under root a the loop yields
                // [b], then [a].[b].
                path = "["+node.Name+"]" + (string.IsNullOrEmpty(path) ? "" : "."+path);
				node = node.Parent;
            }
            
            return path;
        }
    }

    public void AddChild(TreeNode2 child)
    {
        this.AttachChild(child, true);
    }

    public void AttachChild(TreeNode2 child, bool setParent)
    {
    	// With setParent false the child joins this list but keeps its old Parent, so its Path
    	// follows that other chain.
    	if(setParent)
    	{
    		child.Parent = this;
    	}
    		
		this.Children.Add(child);
    }

    public bool HasData(byte[] other)
    {
        // Both arrays must be non-null, since SequenceEqual throws ArgumentNullException
        // otherwise.
        return this.Data.SequenceEqual(other);
    }

    public List<TreeNode2> FindChildrenByData(byte[] other)
    {
        return this.Children.Where(child => child.Data.SequenceEqual(other)).ToList();
    }
}
