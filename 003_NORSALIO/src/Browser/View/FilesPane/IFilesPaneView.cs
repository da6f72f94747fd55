/*
 * Files pane contract: an item filter and post-processor, a read-write selection, rename with
 * before and after events, item activation, and focus.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Browser.Model;
using NORSALIO.Common.GUI;

namespace NORSALIO.Browser.View.FilesPane
{
    public interface IFilesPaneView: IDisposable
    {
        Predicate<IModelEntry> ContentsFilter { get; set; }
        Action<IControlItem> ItemPostProcessor { get; set; }
        List<IModelEntry> Selection { get; set; }
        event Action<RenameEventArgs> BeforeRename;
        event Action<RenameEventArgs> AfterRename;
        void Rename(IModelEntry entry);
        event Action<IList<IModelEntry>> ItemsActivated;
        void Focus();
    }
}
