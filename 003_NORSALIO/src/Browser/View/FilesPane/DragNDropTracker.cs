/*
 * Connects a list view's drag-and-drop events to an IDragNDropHandler. Starting a drag sends the
 * selected entries, with the parent folder, to BeginDrag, and calls DoDragDrop only when the
 * handler allows it. While a drag is over the list, the entry under the cursor goes to
 * ContinueDrag, or the parent folder when there is none, and the returned effect is shown. A
 * folder target is highlighted and, if it was selected, deselected and remembered until the
 * highlight is removed. Dropping clears the highlight and passes the target to Drop; Dispose
 * detaches the handlers hooked in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using NORSALIO.Browser.Controller;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.View.Utils;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;
using Application=System.Windows.Forms.Application;

namespace NORSALIO.Browser.View.FilesPane
{
   internal class DragNDropTracker: IDisposable
   {
      private ListView list;
      private IDragNDropHandler dropHandler;
      private Generator<IFolder> ParentFolder;
      /// <summary>
      /// Folder items deselected while highlighted, so that RemoveDragHighlight can select them
      /// again.
      /// </summary>
      private List<ListViewItem> selectedBeforeDrop = new List<ListViewItem>();
      /// <summary>
      /// Item under the cursor at the last drag update, or null after a folder highlight has been
      /// removed.
      /// </summary>
      private ListViewItem dragItem;
      
      public DragNDropTracker(ListView list, IDragNDropHandler dropHandler, Generator<IFolder> ParentFolder)
      {
         this.list = list;
         this.dropHandler = dropHandler;
         this.ParentFolder = ParentFolder;
         list.ItemDrag +=new ItemDragEventHandler(OnItemDrag);
         list.DragEnter += new DragEventHandler(DragEnter);
         list.DragDrop += new DragEventHandler(DragDrop);
         list.DragLeave += new EventHandler(DragLeave);
         list.DragOver += new DragEventHandler(DragOver);
      }
      
      private void OnItemDrag(object sender, ItemDragEventArgs e)
      {
         DragNDropInfo dragInfo = dropHandler.BeginDrag(GetSelection());
         if (dragInfo.AllowDragNDrop)
         {
            this.list.DoDragDrop(dragInfo.Data, dragInfo.Effect);
         }
      }

      private void DragEnter(object sender, DragEventArgs e)
      {
         UpdateDragState(e);
      }

      private void DragDrop(object sender, DragEventArgs e)
      {
         ListViewItem item = ListViewUtls.GetActiveItem(list, e);
         // Clearing the highlight first restores any selection taken from the target folder before
         // the handler runs.
         RemoveDragHighlight();
         dropHandler.Drop(GetDropEntry(item), e);
      }

      private void DragLeave(object sender, EventArgs e)
      {
         RemoveDragHighlight();
      }

      private void DragOver(object sender, DragEventArgs e)
      {
         UpdateDragState(e);
      }

      private void UpdateDragState(DragEventArgs e)
      {
         ListViewItem item = ListViewUtls.GetActiveItem(list, e);
         IModelEntry dropTarget = GetDropEntry(item);
         DragNDropInfo info = dropHandler.ContinueDrag(dropTarget, e);
         e.Effect = info.Effect;
         if (item != null && info.AllowDragNDrop)
         {
            // Re-highlights only when the cursor moves to another item, so repeated DragOver
            // events on the same folder leave its state alone.
            if (item != dragItem)
            {
               RemoveDragHighlight();
               EntryDescription entryDescription = (EntryDescription) item.Tag;
               if (entryDescription.IsFolder)
               {
                  item.Focused = false;
                  if (list.SelectedItems.Contains(item))
                  {
                     selectedBeforeDrop.Add(item);
                     item.Selected = false;
                  }
                  ListViewUtls.HighlightItem(item);
               }
            }
         }
         else
         {
            // Covers both empty space and targets the handler refuses.
            RemoveDragHighlight();
         }
         dragItem = item;
      }

      private IModelEntry GetDropEntry(ListViewItem item)
      {
         if (item != null)
            return ((EntryDescription)item.Tag).Entry;
         else
            return ParentFolder();
      }
      
      private void RemoveDragHighlight()
      {
         if (dragItem == null) return;
         EntryDescription entryDescription = (EntryDescription) dragItem.Tag;
         // File items are never highlighted, so for them nothing is undone and dragItem is simply
         // replaced on the next update.
         if (entryDescription.IsFolder)
         {
            if (selectedBeforeDrop.Contains(dragItem))
            {
               dragItem.Selected = true;
               selectedBeforeDrop.Remove(dragItem);
            }
            ListViewUtls.RemoveHighlight(list, dragItem);
            dragItem = null;
         }
      }

      private Selection GetSelection()
      {
         List<IModelEntry> selection = new List<IModelEntry>();
         foreach (ListViewItem item in list.SelectedItems)
         {
            selection.Add(((EntryDescription) item.Tag).Entry);
         }
         return new Selection(ParentFolder(), selection);
      }
      
      public void Dispose()
      {
         // A new delegate for the same method and instance compares equal, so these lines remove
         // the handlers added in the constructor.
         list.ItemDrag -=new ItemDragEventHandler(OnItemDrag);
         list.DragEnter -= new DragEventHandler(DragEnter);
         list.DragDrop -= new DragEventHandler(DragDrop);
         list.DragLeave -= new EventHandler(DragLeave);
         list.DragOver -= new DragEventHandler(DragOver);
      }
   }
}
