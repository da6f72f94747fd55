namespace NORSALIO.Browser.View.FoldersPane
{
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NORSALIO.Browser.Model;
using TreeNode = System.Windows.Forms.TreeNode;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Common.GUI.Sorting;
using NORSALIO.Browser.View.Sorting;
using NORSALIO.Browser.View.Utils;
using NORSALIO.Browser.Controller;


/// <summary>
/// Controls tree nodes and facilitates functions that help maintain
/// synchronisation between tree nodes and the model.
/// </summary>
internal class ItemsTracker : IDisposable
{
    /// <summary>
    /// Nodes are sorted by a comparer built for the NAME column, so folders keep a fixed name order
    /// regardless of any file list sorting elsewhere.
    /// </summary>
    TreeView tree;
    
    /// <summary>
    /// Maps each tracked folder to its single node; every node added or removed must be mirrored
    /// here, or FindNode returns stale nodes or misses live ones.
    /// </summary>
    Dictionary<IFolder, TreeNode> nodes = new Dictionary<IFolder, TreeNode>();
    
    Action<IControlItem> ProcessNode;
    
    IIconExtractorFactory iconFactory;

    IImageListAdapter imageList;
    
    TreeNodeImageChanger imageChanger;
    
    Predicate<IFolder> AcceptFolder;
    
    bool allowRootCollapse = false;
    
    public ItemsTracker(TreeView tree, Action<IControlItem> nodePostProcessor, IIconExtractorFactory iconFactory, Predicate<IFolder> foldersFilter)
    {
        this.tree = tree;
        ProcessNode = nodePostProcessor;
        this.iconFactory = iconFactory;
        this.AcceptFolder = foldersFilter;
        // The tree's image list is required, because node icons are extracted into it and
        // referenced by index.
        System.Diagnostics.Debug.Assert(tree.ImageList != null, "Folders pane tree view must contain image list for folders icons");
        imageList = DotNetImageList.Adapt(tree.ImageList);
        imageChanger = new TreeNodeImageChanger(iconFactory);
        
        //sort
        tree.TreeViewNodeSorter = new TreeNodeComparer(new FilesFoldersComparer(NORSALIO.Browser.View.FilesPane.VisibleColumns.NAME));
        // With Sorted set, nodes are placed by TreeViewNodeSorter when they are added, so later
        // additions keep the order without a manual sort.
        tree.Sorted = true;
    }

	public Action<IControlItem> NodePostProcessor {
		set {
			ProcessNode = value;
		}
        get {
            return ProcessNode;
        }
	}

	public Predicate<IFolder> FoldersFilter {
        get {
            return AcceptFolder;
        }
		set {
			AcceptFolder = value;
		}
	}

	public bool AllowRootCollapse {
		set {
			allowRootCollapse = value;
		}
	}

    /// <summary>
    /// The parent argument is ignored; each accepted child becomes a top-level node.
    /// </summary>
    public void AddRootFolders(IFolder parent, List<IFolder> children)
    {
        AddFolders(children, CreateRootFolder);
    }

    void CreateRootFolder(IFolder folder)
    {
        TreeNode folderNode = CreateNode(folder);
        tree.Nodes.Add(folderNode);
        //expand all folders in THRU on startup (or only loaded subthrus)
        if (allowRootCollapse && folder is THRURootFolder)
        {
            if (((THRURootFolder) folder).Loaded)
                folderNode.Expand();
        }
        else
        {
        	//expand all folders on startup
            folderNode.Expand();
        }
    }

    void AddFolders(List<IFolder> folders, Action<IFolder> action)
    {
        // Folders rejected by the filter are skipped entirely, so they get no node and are never
        // tracked.
        foreach (IFolder folder in folders)
            if (AcceptFolder(folder))
            {
                action(folder);
            }
    }

    /// <summary>
    /// Add subfolders to folder.
    /// If parent exists, the children comes appended to it.
    /// </summary>
    /// <param name="parent">the container</param>
    /// <param name="children">the child folders</param>
    public void AddSubfolders(IFolder parent, List<IFolder> children)
    {
        // BeginUpdate and EndUpdate bracket the batch so the tree redraws once, and the finally
        // block keeps redrawing switched back on if a child throws.
        try
        {
            tree.BeginUpdate();
        	AddFolders(children, folder =>
        	                     	{
        	                     		TreeNode folderNode = FindNode(folder);
        	                     		// An existing node is reused and only refreshed, so a
        	                     		// folder reported twice never gets a duplicate node.
        	                     		if (folderNode == null)
        	                     		{
        	                     			TreeNode parentNode = FindNode(parent);
        	                     			// A child whose parent has no node is dropped
        	                     			// silently, since there is nowhere to attach it.
        	                     			if (parentNode != null)
        	                     			{
        	                     				folderNode = CreateNode(folder);
        	                     				AddSubnode(parentNode, folderNode);
        	                     			}
        	                     		}
        	                     		// New and existing nodes both pass through UpdateNode,
        	                     		// because CreateNode sets only the text and not the icon.
        	                     		if (folderNode != null)
        	                     		{
        	                     			UpdateNode(folderNode, folder);
        	                     		}
        	                     	});
        }
        finally 
        {
            tree.EndUpdate();
        }
    }

    void AddSubnode(TreeNode parentNode, TreeNode folderNode)
    {
        // The lazy-loading placeholder must go before the first real child is added, or it would
        // remain listed beside the children.
        if (TreeViewUtils.SubfoldersNotLoaded(parentNode.Nodes))
        { // subfolders are not loaded, so remove dummy loading node
            parentNode.Nodes.Clear();
        }
        parentNode.Nodes.Add(folderNode);
    }
    
    /// <summary>
    /// Checks whether the folder is empty or not. Should be called after the way loaded.
    /// </summary>
    /// <param name="folder">folder that must be checked for emptiness</param>
    public void CheckFolderEmptiness(IFolder folder)
    {
        // Once loading has finished, a placeholder that is still present means the folder has no
        // subfolders, so removing it hides the expand sign.
        TreeNode node = FindNode(folder);
        if (node != null)
            if (TreeViewUtils.SubfoldersNotLoaded(node.Nodes))
                node.Nodes.Clear();
    }

    public void UpdateFolder(IFolder parent, List<IFolder> children)
    {
        try
        {
            tree.BeginUpdate();
            children.ForEach(UpdateFolder);
        } 
        finally 
        {
        	tree.EndUpdate();
        }
    }
    
    void UpdateFolder(IFolder folder)
    {
        TreeNode node = FindNode(folder);
        if (node != null)
        {
            UpdateNode(node, folder);
        }
    }
    
    public void CleanFolder(IFolder folder)
    {
        //explicit handling of root folder, since FSRootFolder (unique root folder) has no representation in folders pane
        if (folder.Key == RootEntryKey.INSTANCE)
        {
            CleanNodes(tree.Nodes);
        }
        TreeNode node = FindNode(folder);
        if(node != null)
            CleanNodes(node.Nodes); 
    }
    
    /// <summary>
    /// Removes nodes and updates the nodes hash to keep consistency
    /// </summary>
    /// <param name="treeNodes"></param>
    void CleanNodes(TreeNodeCollection treeNodes)
    {
        if(treeNodes.Count == 0) 
            return;
        // The nodes are copied before Clear so that their subtrees can still be walked to drop the
        // tracking entries for descendants.
        List<TreeNode> nodes = Common.CollectionUtils.New.List<TreeNode>(treeNodes);
        treeNodes.Clear();        
        nodes.ForEach(node =>
        {
            // node may be an empty node with no tag
            IFolder folder = (IFolder)node.Tag;
            if (folder != null && this.nodes.ContainsKey(folder))
                this.nodes.Remove(folder);
            
            CleanNodes(node.Nodes);
        });
    }
    
    public void RemoveFolder(IFolder folder)
    {
        TreeNode node = FindNode(folder);
        if (node != null)
        {
            RemoveNode(node);
        }
    }

    /// <summary>
    /// Removes node from TreeView and updates node hash to stay consistent.
    /// If the removed node is the last subnode of the parent node, then the
    /// empty subnode is added for the parent.
    /// </summary>
    /// <param name="node">a node to remove</param>
    void RemoveNode(TreeNode node)
    {
        // remove subnodes recursively
        List<TreeNode> subnodes = new List<TreeNode>();
        // Children are copied first because RemoveNode changes node.Nodes while the loop runs, and
        // each subtree is untracked before its parent node goes.
        foreach (TreeNode subnode in node.Nodes)
            subnodes.Add(subnode);
        subnodes.ForEach(RemoveNode);
        
        // remove node from parent
        TreeNode parent = node.Parent;
        if (parent != null) parent.Nodes.Remove(node);
        else tree.Nodes.Remove(node);
        // Unlike the summary says, no empty subnode is added back to the parent here.
        if (node.Tag != null) nodes.Remove((IFolder)node.Tag);
    }
    
    public void Rename(IFolder folder)
    {
        TreeNode node = FindNode(folder);
        if (node != null)
        {
            node.BeginEdit();
        }
    }
    
    public void SelectFolder(IFolder folder)
    {
        UpdateFolder(folder);
        TreeNode node = FindNode(folder);
        if(node != null)
            tree.SelectedNode = node;
    }

    /// <summary>
    /// Creates a new tree node and puts it in the tracking collection
    /// </summary>
    /// <param name="folder"></param>
    /// <returns></returns>
    TreeNode CreateNode(IFolder folder)
    {
        // The placeholder shows an expand sign before the subfolders are known; the icon is set
        // later by UpdateNode.
        TreeNode node = new TreeNode(folder.DisplayName);
        node.Tag = folder;

        // dummy node for lazy loading
        TreeViewUtils.InitSubnodes(node, true);

        // The indexer overwrites an existing entry, so re-creating a node for the same folder
        // replaces its tracked node.
        nodes[folder] = node;
        ProcessNode(new TreeViewControlItem(node));
        return node;
    }
    
    void UpdateNode(TreeNode node, IFolder folder)
    {
        node.Text = folder.DisplayName;
        node.Tag = folder;
        // The same index is used for the normal and selected images, so the icon does not change
        // when the node is selected.
        int imageIndex = iconFactory.CreateExtractor(folder, imageList).ExtractIcon();
        node.ImageIndex = imageIndex;
        node.SelectedImageIndex = imageIndex;
        ProcessNode(new TreeViewControlItem(node));
    }

    TreeNode FindNode(IFolder folder)
    {
        return nodes.ContainsKey(folder) ? nodes[folder] : null;
    }
    
    /// <summary>
    /// A null node is not a root, and any node without a parent is a root.
    /// </summary>
    public static bool IsRoot(TreeNode node)
    {
        if (node == null) return false;
        else return node.Parent == null;
    }
    
    /// <summary>
    /// Returns only the folders that had nodes, so the caller can tell which ones still need
    /// loading.
    /// </summary>
    public List<IFolder> Expand(IList<IFolder> folders)
    {
        List<IFolder> expanded = new List<IFolder>();
        TreeNode node;
        foreach(IFolder folder in folders)
        {
            node = FindNode(folder);
            if (node != null)
            {
                node.Expand();
                expanded.Add(folder);
            }            
        } 
        return expanded;
    }

    public void Clear ()
    {
        tree.Nodes.Clear();
        nodes.Clear();
    }

    public void MarkWithError(IFolder folder)
    {
        if(nodes.ContainsKey(folder))
        { 
            TreeNode node = nodes[folder]; 
            imageChanger.SetImage(new TreeViewControlItem(node), FolderImageType.ERROR, imageList);
            // remove the dummy node for lazy loading subfolders, 
            // so the error mark will be visible and no other
            // tries to expand the node will be done
            if(node.Nodes.Count == 1 && node.Nodes[0].Tag == null)
            	node.Nodes.Clear();
        }
    }

    #region IDisposable Members

    public void Dispose()
    {
    }
    #endregion
}
}
