/*
 * Represents one node of an in-memory tree keyed by model entries, with each node holding its
 * entry, its parent and a dictionary of child nodes keyed by the children's entries. The child
 * dictionary is created lazily, so a null dictionary means the children are not loaded, while an
 * empty one means they are loaded and there are none. Equality and hashing delegate to the entry,
 * which lets nodes and entries be used interchangeably as keys. The root node is its own parent.
 */
using System;
using System.Collections.Generic;

using NORSALIO.Common.CollectionUtils;


namespace NORSALIO.Browser.Model
{
class TreeNode
{
	private IModelEntry entry;
	private TreeNode parent;
	private Dictionary<IModelEntry, TreeNode> children;


	public TreeNode(IModelEntry entry)
	{
		this.entry = entry;
	}

	public bool ChildrenLoaded
	{
		get { return children != null; }
	}

	public IModelEntry Entry
	{
		get { return entry; }
	}

	public TreeNode Parent
	{
		get { return parent; }
	}

	/// <summary>
	/// Returns a new list of the child entries, so callers can change it freely; returns null, not
	/// an empty list, when the children are not loaded.
	/// </summary>
	public List<IModelEntry> ChildrenList()
	{
		return children != null
			? new List<IModelEntry>(children.Keys)
			: null;
	}

	public void BeforeAddChildren()
	{
		if (children == null)
		{
			children = new Dictionary<IModelEntry, TreeNode>();
		}
	}

	public bool AddChild(TreeNode child)
	{
		BeforeAddChildren();
		child.parent = this;
		return Map.Add(children, child.entry, child);
	}

	/// <summary>
	/// Precondition: the children must already be loaded, because the dictionary is used without a
	/// null check.
	/// </summary>
	public void RemoveChild(TreeNode child)
	{
		children.Remove(child.entry);
	}

	public void ForEachChild(Action<TreeNode> action) 
	{
		if (children == null)
			return;

		// The values are copied before iterating, so the action can add or remove children of this
		// node without breaking the enumeration.
		List<TreeNode> l = new List<TreeNode>(children.Values);

		foreach (TreeNode node in l)
		{
			action(node);
		}

	}

	public void ForEachChild(IList<IModelEntry> entries, Action<TreeNode> action)
	{
		if (children == null)
			return;

		foreach (IModelEntry entry in entries)
		{
			if (children.ContainsKey(entry)) // This will happen due to concurrent usage
			{
				action(children[entry]);
			}
		}

	}

	public void ClearChildren()
	{
		children = null;
	}

	/// <summary>
	/// Accepts only an entry equal to the current one, so the node keeps its identity under Equals
	/// and GetHashCode. A non-equal entry throws ArgumentException.
	/// </summary>
	public void UpdateEntry(IModelEntry updatedEntry)
	{
		if (!entry.Equals(updatedEntry))
		{
			throw new ArgumentException(
				String.Format("Cannot update model node {0} with entry {1}", this, updatedEntry));
		}

		entry = updatedEntry;
	}


	public override string ToString()
	{
		return entry.ToString();
	}

	public override bool Equals(object obj)
	{
		TreeNode rhs = obj as TreeNode;
		return rhs == null ? false : entry.Equals(rhs.entry);
	}

	public override int GetHashCode()
	{
		return entry.GetHashCode();
	}

	public static TreeNode Root()
	{
		TreeNode result = new TreeNode(RootEntry.INSTANCE);
		// The root is its own parent, so a walk up the tree has to stop when Parent returns the
		// same node; a null check will not stop it.
		result.parent = result;
		return result;
	}

}
}
