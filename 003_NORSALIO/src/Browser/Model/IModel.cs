using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NORSALIO.Browser.Model.THRU;

namespace NORSALIO.Browser.Model
{
    /// <summary>
    /// Represents the model of browser. Every folder and file in browser 
    /// is an instance of ModelEntry class, the instance of Folder class 
    /// can contains other instances of other instances of ModelEntry that 
    /// are subfolders or files.
    /// This structure is immutable (not take into account any internal optimizations).
    /// For changing the structure use IModelUpdate instance.
    /// </summary>
    public interface IModel
    {
        /// <summary>
        /// Returns the model entry (folder or file) associated with specified key.
        /// Returns null if there is no such entry.
        /// </summary>
        IModelEntry GetEntry (IModelEntryKey key);

        /// <summary>
        /// Gets the root of hierarchy
        /// </summary>
        IFolder Root { get; }

        /// <summary>
        /// Gets the parent folder of specified entry
        /// </summary>
        IFolder GetParent(IModelEntry entry);

        /// <summary>
        /// Gets the list of child entries
        /// </summary>
        ReadOnlyCollection<IModelEntry> GetChildren(IModelEntry entry);

        /// <summary>
        /// Gets the list of sibling entries
        /// </summary>
        ReadOnlyCollection<IModelEntry> GetSiblings(IModelEntry entry);

        /// <summary>
        /// Tests whether the specified entry is a descendant of entry with parent key
        /// </summary>
        bool IsDescendantOf(IFolder parent, IModelEntry entry);

        /// <summary>
        /// Gets the selected folder that is the folder if current view.
        /// </summary>
        IFolder CurrentFolder { get; }

        /// <summary>
        /// Gets the list of direct children of current folder.
        /// </summary>
        IList<IModelEntry> CurrentContents { get; }

        /// <summary>
        /// Gets the object which makes history for forward/back functionality
        /// </summary>
        HistoryTracker History { get; }

        /// <summary>
        /// The model is described as immutable, yet these events report changes made through
        /// IModelUpdate.
        /// </summary>
        event Action<FolderChangeEventArgs> AfterDataAdded;
        event Action<FolderChangeEventArgs> AfterDataUpdate;
        /// <summary>
        /// Raised ahead of removal, so handlers still see the entries it concerns.
        /// </summary>
        event Action<FolderChangeEventArgs> BeforeDataRemove;
        /// <summary>
        /// Passes the folder whose children IModelUpdate.Clean is about to drop.
        /// </summary>
        event Action<IFolder> BeforeFolderClean;
        /// <summary>
        /// Follows setting IModelUpdate.CurrentFolder, which updates the current folder of the
        /// view.
        /// </summary>
        event Action<IFolder> CurrentFolderChanged;
    }
}
