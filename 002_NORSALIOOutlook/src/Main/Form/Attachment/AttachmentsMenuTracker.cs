/*
 * Owns one WinForms MenuItem per attachment action, created once and reused for every context-menu
 * popup. BindActions wires actions to these items, hidden actions are tracked in a list, and
 * FillContextMenuTemplate pushes the visible items into a template and relabels the restore entry
 * by how many attachments were deleted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using NORSALIO.Common.GUI;
using NORSALIO.Common.StringUtils;

namespace NORSALIO.Outlook.Main.Form.Attachment
{
    public class AttachmentsMenuTracker
    {
        public const string SHOW_FULL_PATH = "&Show Full Path...";
        public const string SELECT_ALL = "Select &All";
        public const string REMOVE = "Re&move";
        public const string RESTORE_ATTACHMENTS = "&Restore Deleted Attachment";

        private Dictionary<AttachmentActionType, MenuItem> items = new Dictionary<AttachmentActionType, MenuItem>();

        private List<AttachmentActionType> invisibleItems = new List<AttachmentActionType>();

        public AttachmentsMenuTracker()
        {
            SetupMenuItem(AttachmentActionType.REMOVE, REMOVE, Shortcut.Del);
            SetupMenuItem(AttachmentActionType.SELECT_ALL, SELECT_ALL, Shortcut.CtrlA);
            SetupMenuItem(AttachmentActionType.RESTORE_ATTACHMENTS, RESTORE_ATTACHMENTS, Shortcut.None);
            MenuItem showFullPath = SetupMenuItem(AttachmentActionType.SHOW_FULL_PATH, SHOW_FULL_PATH, Shortcut.None);
            // The default item of a WinForms menu is drawn in bold, marking Show Full Path as the
            // main choice.
            showFullPath.DefaultItem = true;
        }


        /// <summary>
        /// Registers the item under its action type, and Dictionary.Add throws if the same type is
        /// set up twice; a shortcut is only assigned and shown when one is given.
        /// </summary>
        private MenuItem SetupMenuItem(AttachmentActionType actionType, string text, Shortcut shortcut)
        {
            MenuItem item = new MenuItem(text);
            items.Add(actionType, item);
            if (shortcut != Shortcut.None)
            {
                item.Shortcut = shortcut;
                item.ShowShortcut = true;
            }
            return item;
        }

        public void BindActions(Dictionary<AttachmentActionType, IAction> actions)
        {
            Debug.Assert(actions != null);
            foreach (AttachmentActionType at in actions.Keys)
            {
                // The asserts only run in debug builds; in release an action type with no menu
                // item fails at the indexer with KeyNotFoundException.
                Debug.Assert(items.ContainsKey(at));
                actions[at].AddControl(new MenuActionControl(items[at]));
            }
        }

        /// <summary>
        /// A true status makes the action visible by taking it off the hidden list, false hides it;
        /// the Contains checks keep the list free of duplicates.
        /// </summary>
        public void SetActionVisibility(AttachmentActionType actionToHide, bool status)
        {
            if (status && invisibleItems.Contains(actionToHide))
                invisibleItems.Remove(actionToHide);
            else if (!status && !invisibleItems.Contains(actionToHide))
                invisibleItems.Add(actionToHide);
        }

        public void FillContextMenuTemplate(IContextMenuTemplate<AttachmentActionType> template, int numDeletedAttachments)
        {
            Debug.Assert(template != null);
            template.Reset();
            AttachmentActionType[] actions = (AttachmentActionType[])(Enum.GetValues(typeof(AttachmentActionType)));
            foreach (AttachmentActionType at in actions)
            {
                // Walks every enum value and indexes items for each visible one, so every
                // AttachmentActionType needs a menu item set up in the constructor.
                if (!invisibleItems.Contains(at))
                    template.SetItem(at, items[at]);
            }
            // With no deleted attachments the plain label is put back, so a count from an earlier
            // popup does not stick.
            if (numDeletedAttachments == 0)
                items[AttachmentActionType.RESTORE_ATTACHMENTS].Text = RESTORE_ATTACHMENTS;
            else
                items[AttachmentActionType.RESTORE_ATTACHMENTS].Text = Plural.Name(RESTORE_ATTACHMENTS, numDeletedAttachments);
        }




    }
}
