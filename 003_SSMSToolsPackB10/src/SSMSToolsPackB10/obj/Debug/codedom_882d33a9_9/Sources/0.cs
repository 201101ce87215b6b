/// <summary>
/// Tree node that adds child storage and a lazily built display name to the text held by BaseNode.
/// Level and the Is* flags are fixed defaults for subclasses to override. BuildChildList joins the
/// display names of a node array into one string.
/// </summary>
internal class TreeNode : BaseNode
{
	private ce context;

	private string displayName;

	public TreeNode[] children;

	public virtual int Level
	{
		get
		{
			return 0;
		}
	}

	public bool HasChildren()
	{
		return children != null && children.Length != 0;
	}

	public virtual bool IsExpanded
	{
		get
		{
			return false;
		}
	}

	public virtual bool IsSelected
	{
		get
		{
			return false;
		}
	}

	public virtual bool IsVisible
	{
		get
		{
			return false;
		}
	}

	public virtual bool IsEnabled
	{
		get
		{
			return false;
		}
	}

	public virtual bool IsHidden
	{
		get
		{
			return false;
		}
	}

	public virtual bool IsReadOnly
	{
		get
		{
			return false;
		}
	}

	public virtual bool IsDefault
	{
		get
		{
			return false;
		}
	}

	public virtual ce Context
	{
		get
		{
			return context;
		}
		set
		{
			context = value;
		}
	}

	public override string Text
	{
		get
		{
			return base.Text;
		}
	}

	public virtual string DisplayName
	{
		get
		{
			// Built only while the cache is null, so later changes to Text or Context do not
			// change the name already returned.
			if (displayName == null)
			{
				if (Context == null)
				{
					displayName = base.Text;
				}
				else
				{
					displayName = base.Text + Strings.Decode("", 63182) + Context.cl();
				}
			}
			return displayName;
		}
	}

	public TreeNode()
	{
	}

	public TreeNode(string text)
		: base(text)
	{
	}

	protected string BuildChildList(TreeNode[] nodes)
	{
		// The nodes array must not be null, because nodes.Length is read without a check.
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		stringBuilder.Append(Strings.Decode("", 61186));
		// Each node is wrapped in the same opening and closing pieces as the whole list, with the
		// separator only between nodes. A null entry still adds its empty wrapper.
		for (int i = 0; i < nodes.Length; i++)
		{
			TreeNode node = nodes[i];
			if (i > 0)
			{
				stringBuilder.Append(Strings.Decode("", 61869));
			}
			stringBuilder.Append(Strings.Decode("", 61186));
			if (node != null)
			{
				stringBuilder.Append(node.DisplayName);
			}
			stringBuilder.Append(Strings.Decode("", 62239));
		}
		stringBuilder.Append(Strings.Decode("", 62239));
		return stringBuilder.ToString();
	}
}
