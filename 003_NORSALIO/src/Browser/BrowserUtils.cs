/*
 * Holds the state the panes of one browser share: SelectionTracker stores the focused area and the
 * current Selection and raises an event on each assignment, so a change made by one pane reaches
 * every subscriber. Selection pairs a parent folder with a read-only view of the selected entries
 * and compares by value. DragNDropInfo and ContextMenuArgs are bundles of values handed to
 * drag-and-drop and context menu code, set only in their constructors.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.View;
using NORSALIO.Browser.View.FilesPane;
using NORSALIO.Browser.View.FoldersPane;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;

namespace NORSALIO.Browser
{
    public class SelectionTracker : ISelectionProvider, ISelectionListener, ISelectionChanger
    {
        /// <summary>
        /// Event is fired when focus is gained or lost by any control
        /// that belongs to 'FilesPane' or 'FoldersPane'.
        /// </summary>
        public event Action<FocusedArea> FocusedAreaChanged;

        /// <summary>
        /// Event is fired when element selection is changed in either FilesPane or FoldersPane.
        /// </summary>
        public event Action<Selection> SelectionChanged;
        
        /// <summary>
        /// Event is fired when another element is added to some selection.
        /// Selection parent must match the value of 'Selection.Parent' property,
        /// before Insert operation is performed.
        /// </summary>
        public event Action<IModelEntry> AddToSelection;

        /// <summary>
        /// Starts as OTHER until a pane reports focus.
        /// </summary>
        private FocusedArea focusedArea = FocusedArea.OTHER;
        public FocusedArea FocusedArea
        {
            get { return focusedArea; }
            // The event is raised on every assignment, even when the value is unchanged, so
            // listeners must tolerate repeats.
            set
            {
                focusedArea = value;
                Common.CollectionUtils.Fire.Event(FocusedAreaChanged, focusedArea);
            }
        }

        /// <summary>
        /// Starts as an empty selection whose Parent is null.
        /// </summary>
        private Selection selection = Selection.Empty;
        public Selection Selection
        {
            get { return selection; }
            set
            {
                // Like FocusedArea, each set raises SelectionChanged without comparing against the
                // previous value.
                selection = value;
                Common.CollectionUtils.Fire.Event(SelectionChanged, selection);
            }
        }

        /// <summary>
        /// Explicit implementation lets the class have both the AddToSelection event and this
        /// interface method of the same name; it is reachable only through ISelectionChanger and
        /// just raises the event, leaving the stored Selection unchanged.
        /// </summary>
        void ISelectionChanger.AddToSelection(IModelEntry entry)
        {
            Common.CollectionUtils.Fire.Event(AddToSelection, entry);
        }
    }

    public class Selection
    {
        private readonly IFolder parent;
        public IFolder Parent
        {
            get { return parent; }
        }

        private readonly System.Collections.Generic.IList<IModelEntry> selectedItems;
        public System.Collections.Generic.IList<IModelEntry> SelectedItems
        {
            get { return selectedItems; }
        }

        public bool IsEmpty
        {
            get { return SelectedItems.Count == 0; }
        }

        public Selection(IFolder parent, System.Collections.Generic.List<IModelEntry> selectedItems)
        {
            this.parent = parent;
            // AsReadOnly wraps the caller's list rather than copying it, so later changes the
            // caller makes to that list show through SelectedItems; a null list throws here.
            this.selectedItems = selectedItems.AsReadOnly();
        }

        /// <summary>
        /// Constant indicating empty selection.
        /// </summary>
        public static Selection Empty
        {
            // Each access builds a new instance, so test with IsEmpty or Equals rather than by
            // reference.
            get { return new Selection(null, Common.CollectionUtils.New.List<IModelEntry>()); }
        }

        public override int GetHashCode()
        {
            // A null parent adds 0; for example, a parent hash of 10 and a list hash of 3 give 10
            // + 29 * 3 = 97.
            return (parent != null ? parent.GetHashCode() : 0) + 29 * selectedItems.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if ((object)this == obj) return true;

            Selection s = obj as Selection;
            if (s == null) return false;

            // The static object.Equals accepts a null parent on either side; list comparison is
            // then delegated to Check.List.
            if (!Equals(parent, s.parent)) return false;

            if (!Check.List(selectedItems).Equals(s.selectedItems)) return false;

            return true;
        }
    }

    public class DragNDropInfo
    {
        private readonly IDataObject data;
        public IDataObject Data
        {
            get { return data; }
        }

        private readonly DragDropEffects effect;
        public DragDropEffects Effect
        {
            get { return effect; }
        }

        private readonly bool allowDragNDrop;
        public bool AllowDragNDrop
        {
            get { return allowDragNDrop; }
        }

        private DragNDropInfo(IDataObject dataObject, DragDropEffects effects, bool allowDrop)
        {
            data = dataObject;
            effect = effects;
            allowDragNDrop = allowDrop;
        }

        public static DragNDropInfo Disabled()
        {
            // Carries a new empty DataObject, so Data is not null, with Effect None and
            // AllowDragNDrop false.
            return new DragNDropInfo(new DataObject(), DragDropEffects.None, false);
        }

        public static DragNDropInfo Enabled(IDataObject dataObject, DragDropEffects effects)
        {
            return new DragNDropInfo(dataObject, effects, true);
        }
    }

    public class ContextMenuArgs : EventArgs
    {
        private FocusedArea area;
        public FocusedArea Area
        {
            get { return area; }
        }

        private readonly IModelEntry entry;
        public IModelEntry Entry
        {
            get { return entry; }
        }

        private readonly Selection selection;
        public Selection Selection
        {
            get { return selection; }
        }

        private readonly IContextMenuTemplate<BrowserContextMenuItemType> menuTemplate;
        public IContextMenuTemplate<BrowserContextMenuItemType> MenuTemplate
        {
            get { return menuTemplate; }
        }


        public ContextMenuArgs(FocusedArea area, IModelEntry entry, Selection selection, IContextMenuTemplate<BrowserContextMenuItemType> menuTemplate)
        {
            this.area = area;
            this.entry = entry;
            this.selection = selection;
            this.menuTemplate = menuTemplate;
        }
    }
}
