/*
 * Keeps the browser's entries as a tree of TreeNode objects hanging from a root node, plus a
 * dictionary from entry key to node, so any entry is found by key without walking the tree. Every
 * read and change of the tree or dictionary takes the one sync lock. Add and EntryUpdated raise
 * their events through the invoker after leaving the lock; Remove and Clean raise theirs before
 * taking it, while the entries are still in the model. Removing or cleaning unregisters the whole
 * detached subtree, which keeps the dictionary and the tree in step. The HistoryTracker gets the
 * same invoker and this model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Browser.Model
{
    /// <summary>
    /// The browser's model: a tree of entries under RootEntry, indexed by entry key. Updaters
    /// change it from their own threads; every change is made under one lock and its event is
    /// raised on the invoker's thread, where the views listen.
    /// </summary>
    public class BrowserModel : IModelUpdate
    {
        /// <summary>
        /// Guards nodes and the tree; no event of this class is raised while it is held.
        /// </summary>
        private readonly object sync = new object();
        private readonly ISynchronizeInvoke invoker;
        /// <summary>
        /// Every node reachable from root has its key here, the root included from the constructor
        /// on. Add, Remove and Clean look parents up here by key.
        /// </summary>
        private readonly Dictionary<IModelEntryKey, TreeNode> nodes = new Dictionary<IModelEntryKey, TreeNode>();
        private readonly TreeNode root;
        private readonly HistoryTracker history;
        /// <summary>
        /// Starts at the root entry; it is read and written without the lock.
        /// </summary>
        private IFolder currentFolder = RootEntry.INSTANCE;

        public BrowserModel(ISynchronizeInvoke invoker)
        {
            this.invoker = invoker;
            root = TreeNode.Root();
            // Registering the root node lets an updater add the first level by the root's key,
            // since Add finds its parent folder only through nodes.
            nodes.Add(root.Entry.Key, root);
            history = new HistoryTracker(invoker, this);
        }

        #region IModel members

        /// <summary>
        /// Map.Get's result is null-checked, so an unknown key gives null here rather than an
        /// exception.
        /// </summary>
        public IModelEntry GetEntry(IModelEntryKey key)
        {
            lock (sync)
            {
                TreeNode node = Map.Get(nodes, key);
                return node == null ? null : node.Entry;
            }
        }

        public IFolder Root
        {
            get { return RootEntry.INSTANCE; }
        }

        public IFolder GetParent(IModelEntry entry)
        {
            lock (sync)
            {
                TreeNode node = Map.Get(nodes, entry.Key);
                return node == null ? null : node.Parent.Entry as IFolder;
            }
        }

        /// <summary>
        /// Null when the entry's children were never loaded.
        /// </summary>
        public ReadOnlyCollection<IModelEntry> GetChildren(IModelEntry entry)
        {
            lock (sync)
            {
                TreeNode node = Map.Get(nodes, entry.Key);
                List<IModelEntry> children = node == null ? null : node.ChildrenList();
                return children == null ? null : children.AsReadOnly();
            }
        }

        /// <summary>
        /// The result is the parent's whole child list, so it contains the entry itself. The two
        /// lookups take the lock one after the other.
        /// </summary>
        public ReadOnlyCollection<IModelEntry> GetSiblings(IModelEntry entry)
        {
            IFolder parent = GetParent(entry);
            return parent == null ? null : GetChildren(parent);
        }

        /// <summary>
        /// Walks up from the entry's node and compares each ancestor, not the entry itself, with
        /// parent. With root &gt; B &gt; C, asking about C under B meets B first and gives true;
        /// asking about C under C goes C to B to root and gives false. An unknown entry also gives
        /// false.
        /// </summary>
        public bool IsDescendantOf(IFolder parent, IModelEntry entry)
        {
            if (parent == null) return false;
            lock (sync)
            {
                TreeNode node = Map.Get(nodes, entry.Key);
                while (node != null && node != root)
                {
                    node = node.Parent;
                    if (node.Entry.Equals(parent)) return true;
                }
                return false;
            }
        }

        public IFolder CurrentFolder
        {
            get { return currentFolder; }
            // CurrentFolderChanged is raised even when value is the folder that was already
            // current.
            set
            {
                currentFolder = value;
                Fire.Using(invoker).Event(CurrentFolderChanged, value);
            }
        }

        public IList<IModelEntry> CurrentContents
        {
            get
            {
                // An unloaded folder yields an empty list. Each call returns a new list, so the
                // caller may change it.
                IList<IModelEntry> contents = GetChildren(currentFolder);
                return contents == null ? new List<IModelEntry>() : new List<IModelEntry>(contents);
            }
        }

        public HistoryTracker History
        {
            get { return history; }
        }

        public event Action<FolderChangeEventArgs> AfterDataAdded;
        public event Action<FolderChangeEventArgs> AfterDataUpdate;
        public event Action<FolderChangeEventArgs> BeforeDataRemove;
        public event Action<IFolder> BeforeFolderClean;
        public event Action<IFolder> CurrentFolderChanged;

        #endregion

        #region IModelUpdate members

        /// <summary>
        /// An entry already among the children keeps its node, and so its loaded subtree, and
        /// takes the new data: it is announced as updated, and only the new entries as added.
        /// </summary>
        public void Add(IModelEntryKey entryKey, IList<IModelEntry> children)
        {
            IFolder folder;
            List<IModelEntry> added = new List<IModelEntry>(), kept = new List<IModelEntry>();
            lock (sync)
            {
                // The indexer throws KeyNotFoundException for an unregistered parent, and the cast
                // throws for a parent that is not a folder.
                TreeNode parent = nodes[entryKey];
                folder = (IFolder) parent.Entry;
                parent.BeforeAddChildren();
                foreach (IModelEntry child in children)
                {
                    // An existing node is reused only when it already sits under this parent. A
                    // key registered elsewhere gets a new node here, the dictionary points to the
                    // new one, and the old node stays where it was. Children left out of the list
                    // are not removed.
                    TreeNode node = Map.Get(nodes, child.Key);
                    if (node != null && node.Parent == parent)
                    {
                        node.UpdateEntry(child);
                        kept.Add(child);
                    }
                    else
                    {
                        node = new TreeNode(child);
                        parent.AddChild(node);
                        nodes[child.Key] = node;
                        added.Add(child);
                    }
                }
            }
            // With children [A, B], where A was already loaded, AfterDataAdded carries [B] and
            // AfterDataUpdate carries [A]. AfterDataAdded is raised even when nothing was new;
            // AfterDataUpdate is raised only if something was kept.
            Fire.Using(invoker).Event(AfterDataAdded, new FolderChangeEventArgs(folder, added.AsReadOnly()));
            if (kept.Count > 0) Fire.Using(invoker).Event(AfterDataUpdate, new FolderChangeEventArgs(folder, kept.AsReadOnly()));
        }

        public void Remove(IModelEntryKey entryKey, IList<IModelEntry> children)
        {
            IFolder folder = (IFolder) GetEntry(entryKey);
            // Listeners get a copy of the list as passed, before any node is detached.
            Fire.Using(invoker).Event(BeforeDataRemove, new FolderChangeEventArgs(folder, new List<IModelEntry>(children).AsReadOnly()));
            lock (sync)
            {
                TreeNode parent = nodes[entryKey];
                parent.ForEachChild(children, delegate(TreeNode node)
                {
                    parent.RemoveChild(node);
                    // The node is detached first and then its whole subtree leaves the dictionary.
                    Unregister(node);
                });
            }
        }

        public void Remove(IModelEntryKey entryKey)
        {
            IModelEntry entry = GetEntry(entryKey);
            // The entry is removed through its parent, so the event names the parent folder and a
            // one-item list.
            Remove(GetParent(entry).Key, New.List<IModelEntry>(entry));
        }

        public void Clean(IFolder folder)
        {
            Fire.Using(invoker).Event(BeforeFolderClean, folder);
            lock (sync)
            {
                TreeNode node = nodes[folder.Key];
                // The descendants are unregistered while still reachable. The folder's own node
                // stays registered and ends with no children.
                node.ForEachChild(Unregister);
                node.ClearChildren();
            }
        }

        /// <summary>
        /// The clone holds the same entries in a tree of its own, with the same current folder and
        /// an empty history.
        /// </summary>
        public IModelUpdate Clone()
        {
            // The new model has its own root, dictionary and HistoryTracker, but its nodes wrap
            // the same entry objects. Nothing is subscribed to its events yet.
            BrowserModel clone = new BrowserModel(invoker);
            lock (sync)
            {
                CopyChildren(root, clone);
            }
            clone.currentFolder = currentFolder;
            return clone;
        }

        public void EntryUpdated(IModelEntry entry)
        {
            IFolder parent;
            lock (sync)
            {
                TreeNode node = Map.Get(nodes, entry.Key);
                // An entry that is not in the model is ignored, and no event is raised.
                if (node == null) return;
                node.UpdateEntry(entry);
                parent = node.Parent.Entry as IFolder;
            }
            Fire.Using(invoker).Event(AfterDataUpdate, new FolderChangeEventArgs(parent, New.List<IModelEntry>(entry).AsReadOnly()));
        }

        #endregion

        /// <summary>
        /// Recurses into the children first and then removes the node itself. It leaves the tree
        /// alone; callers detach the node.
        /// </summary>
        private void Unregister(TreeNode node)
        {
            node.ForEachChild(Unregister);
            nodes.Remove(node.Entry.Key);
        }

        /// <summary>
        /// Depth-first copy that keeps the loaded state. A node whose ChildrenList is null is
        /// skipped, so it stays unloaded in the copy, while a loaded, empty node gets
        /// BeforeAddChildren and stays loaded. Each copy is registered in to.nodes before it
        /// recurses, which the lookup at the next level needs.
        /// </summary>
        private static void CopyChildren(TreeNode from, BrowserModel to)
        {
            List<IModelEntry> children = from.ChildrenList();
            if (children == null) return;
            TreeNode parent = to.nodes[from.Entry.Key];
            parent.BeforeAddChildren();
            from.ForEachChild(delegate(TreeNode child)
            {
                TreeNode copy = new TreeNode(child.Entry);
                parent.AddChild(copy);
                to.nodes[child.Entry.Key] = copy;
                CopyChildren(child, to);
            });
        }
    }
}
