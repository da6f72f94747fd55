/*
 * Folders tree contract: filter and node post-processing hooks, tracking of expanded folders,
 * rename with events, expand, error marking and activation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NORSALIO.Browser.Model;
using NORSALIO.Common.GUI;
namespace NORSALIO.Browser.View.FoldersPane
{
    public interface IFoldersPaneView : IDisposable
    {
        Predicate<IFolder> FoldersFilter { get; set; }
        Action<IControlItem> NodePostProcessor { get; set; }
        /// <summary>
        /// Callers can set the expanded list here. It is also reported through
        /// ExpandedFoldersChanged as a read-only collection.
        /// </summary>
        IList<IFolder> ExpandedFolders { get; set; }
        event Action<ReadOnlyCollection<IFolder>> ExpandedFoldersChanged;
        void UpdateView();
        void RestoreExpandedFolders();
        event Action<RenameEventArgs> BeforeRename;
        event Action<RenameEventArgs> AfterRename;
        void Rename(IModelEntry entry);
        void Expand(IFolder folder);
        void MarkError(IModelEntry entry);
        bool AllowRootFolderCollapse { get; set; }
        event Action<IList<IModelEntry>> ItemsActivated;
    }
}
