/*
 * Shows the attachments of an Attachments model as a small-icon ListView reached through an
 * ActiveX adapter on an MSForms user form. DisplayAttachments loads the current list and then
 * follows the model's Added and Removed events, so the rows mirror the model. Each row shows the
 * file name, holds the attachment in Tag and the full name in its tooltip, and when more than one
 * row exists every label ends in a semicolon. Selection, activation and key presses are passed on
 * as events or to the key processor, and the context menu is rebuilt from the menu tracker on each
 * popup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.BrowserController;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Common.StringUtils;
using NORSALIO.Common.Utils;
using NORSALIO.Outlook.Common;
using MSForms;

namespace NORSALIO.Outlook.Main.Form.Attachment
{
    public partial class AttachmentsView : IAttachmentsView, IDisposable
    {
        private const string GREEN_BALL = "green_ball";
        private const string RED_BALL = "red_ball";
        private MSForms.Controls formControls;

        private IAXListViewHolder listViewAdapter;
        private MSForms.UserForm userForm;

        private Attachments model;

        private AttachmentIconExtractorFactory iconsFactory;

        private Action<KeyEventArgs> keyProcessor;

        /// <summary>
        /// Guard set while Layout runs, so a nested call made during layout returns at once.
        /// </summary>
        private bool isLayingOut;

        private LVLayoutManager layoutManager;

        public event Action<List<IAttachment>> SelectionChanged;
        public event Action<IAttachment> Activated;


        private ISafeCall safe;

        private bool markAttachments;

        private OneShotTimer layoutTimer;

        private static readonly System.Drawing.Icon RED_BALL_ICON;
        private static readonly System.Drawing.Icon GREEN_BALL_ICON;

        private IContextMenuTemplate<AttachmentActionType> menuTemplate;
        private AttachmentsMenuTracker menuItems;

        private IOutlookUtils outlookUtils;


        /// <summary>
        /// Loads both status icons once for the type; every view instance shares them.
        /// </summary>
        static AttachmentsView()
        {
            ResourceManager rm = new ResourceManager();
            RED_BALL_ICON = rm.GetIconByName(RED_BALL);
            GREEN_BALL_ICON = rm.GetIconByName(GREEN_BALL);
        }

        /// <summary>
        /// Placeholder order sets the menu order: Show Full Path, Remove, separator, Restore,
        /// separator, Select All.
        /// </summary>
        private void SetupContextMenuTemplate()
        {
            ContextMenuTemplate<AttachmentActionType> tmplt = new ContextMenuTemplate<AttachmentActionType>();
            tmplt.AddPlaceholder(AttachmentActionType.SHOW_FULL_PATH);
            tmplt.AddPlaceholder(AttachmentActionType.REMOVE);
            tmplt.AddSeparator();
            tmplt.AddPlaceholder(AttachmentActionType.RESTORE_ATTACHMENTS);
            tmplt.AddSeparator();
            tmplt.AddPlaceholder(AttachmentActionType.SELECT_ALL);

            menuTemplate = tmplt;
        }

        private ListView ListView
        {
            get { return listViewAdapter.ListView; }
        }

        void OnSelectionChanged(object sender, EventArgs e)
        {
            Fire.Event(SelectionChanged, SelectedItems);
        }

        private void InitAttachmentsListView()
        {
            // Throws when no ListView adapter is present, before any ListView property is touched.
            if(listViewAdapter == null)
            {
                string msg = "Cannot find a ListView on a form. Check that you passed correct form with " +
                    "ListView control named \"AttachmentsList\" on it.";
                throw new ArgumentException(msg);
                
            }

            // A fresh ContextMenu is needed here so its Popup event can be hooked below.
            ListView.ContextMenu = new ContextMenu();
            ListView.LabelEdit = false;
            ListView.Font = NORSALIO.Common.GUI.FontUtils.CreateFont(ListView.Font, FontStyle.Underline);
            ListView.LabelWrap = false;
            ListView.View = View.SmallIcon;
            ListView.MultiSelect = true;  
            ListView.ShowItemToolTips = true;
            // KeyDown and KeyUp share one handler, so the key processor gets both events and must
            // tell them apart itself.
            ListView.KeyDown += KeyPressed;
            ListView.KeyUp += KeyPressed;
            ListView.ItemActivate += ItemActivated;
            ListView.ContextMenu.Popup += OnContextMenuPopup;
            ListView.SelectedIndexChanged += OnSelectionChanged;
        }

        private void OnContextMenuPopup(object sender, EventArgs e)
        {
            // The menu is emptied first so each popup starts from nothing before the template's
            // current items are added.
            ListView.ContextMenu.MenuItems.Clear();
            menuItems.FillContextMenuTemplate(menuTemplate, model.NumDeletedAttachments);
            ListView.ContextMenu.MenuItems.AddRange(menuTemplate.Items);
        }

        private void ItemActivated(object sender, EventArgs e)
        {
            // FocusedItem can be null, in which case Activated is not raised.
            ListViewItem item = ListView.FocusedItem;
            if (item != null)Fire.Event(Activated, (IAttachment)item.Tag);
        }

        public void DisplayAttachments(Attachments attachments)
        {
            model = attachments;
            // Rows for the existing attachments are added before subscribing, so later model
            // changes arrive only through the Added and Removed handlers.
            AddAttachments(model.GetAttachments());
            model.Added += AddAttachments;
            model.Removed += RemoveAttachments;
        }

        /// <summary>
        /// Rebuilds the icon, tag and tooltip of every row from its Tag, e.g. after an upload
        /// status changes; the row text is left as it is.
        /// </summary>
        public void Refresh()
        {
            IAttachment att;
            foreach (ListViewItem item in ListView.Items)
            {
                att = (IAttachment) item.Tag;
                SetupListViewItem(att, item);
            }
        }

        private void AddAttachments(List<IAttachment> attachments)
        {
            ListView.BeginUpdate();
            string semiColon = "";
            // Semicolons start once the total will exceed one row: with 1 existing row and 1 new
            // one, 1 + 1 = 2 > 1, so existing rows get ';' through UseSemicolon and the new names
            // get it appended here; a lone first attachment gets none.
            if (ListView.Items.Count + attachments.Count > 1)
            {
                semiColon = ";";
                UseSemicolon();
            }
            foreach (IAttachment att in attachments)
            {
                string name = FilePathUtil.ExtractFileOrFolderName(att.Name) + semiColon;
                ListViewItem item = ListView.Items.Add(name);
                SetupListViewItem(att, item);
            }

            ListView.EndUpdate();
            // Layout after adding is left to layoutTimer rather than run at once, unlike
            // RemoveAttachments, which calls Layout directly.
            layoutTimer.Start();
        }

        private void SetupListViewItem(IAttachment attachment, ListViewItem item)
        {
            int iconIndex = GetIconForAttachment(attachment);
            item.ImageIndex = iconIndex;
            item.Tag = attachment;
            item.ToolTipText = attachment.Name;
        }

        private int GetIconForAttachment(IAttachment attachment)
        {
            // Stays -1 unless a case inside safe.Call assigns it; a WinForms ImageIndex of -1
            // shows no image.
            int iconIndex = -1;
            safe.Call(delegate
            {
                // The extractor is given the ListView's SmallImageList, and the index it returns
                // becomes the row's ImageIndex.
                DotNetImageList il = DotNetImageList.Adapt(ListView.SmallImageList);
                IIconExtractor extractor = iconsFactory.CreateExtractor(attachment, il);
                // LocalAttachment is listed before IAttachment. UPLOAD_FAILED gets the red ball,
                // NOT_UPLOADED gets the plain file icon, and any other status gets the green ball.
                // Non-local attachments always get the green ball.
                TypeSwitch.On(attachment)
                        .Case<LocalAttachment>(att =>
                                                   {
                                                       if (att.Status == LocalAttachmentStatus.UPLOAD_FAILED)
                                                           iconIndex =
                                                               extractor.ExtractIcon(RED_BALL, RED_BALL_ICON);
                                                       else if (att.Status ==
                                                                LocalAttachmentStatus.NOT_UPLOADED)
                                                           iconIndex = extractor.ExtractIcon();
                                                       else
                                                           iconIndex =
                                                               extractor.ExtractIcon(GREEN_BALL, GREEN_BALL_ICON);
                                                   })
                        .Case<IAttachment>(a => iconIndex = extractor.ExtractIcon(GREEN_BALL, GREEN_BALL_ICON));
            });
            return iconIndex;
        }

        public void RemoveAttachments(List<IAttachment> removed)
        {
            // An empty list is a no-op, so no layout pass runs when nothing was removed.
            if (removed.Count > 0)
            {
                List<ListViewItem> toRemove = FindItemsToRemove(removed);
                RemoveListItems(toRemove);
                Layout();
            }
        }

        private void RemoveListItems(List<ListViewItem> toRemove)
        {
            ListView.BeginUpdate();
            foreach (ListViewItem item in toRemove)
            {
                ListView.Items.Remove(item);
            }
            // With fewer than two rows left the semicolons go: removing 2 of 3 rows leaves 1,
            // whose trailing ';' is stripped.
            if (ListView.Items.Count < 2)
            {
                RemoveSemicolon();
            }
            ListView.EndUpdate();
        }

        /// <summary>
        /// Matches rows by Tag.Equals against each removed attachment, scanning all rows per
        /// attachment; every matching row is collected.
        /// </summary>
        private List<ListViewItem> FindItemsToRemove(List<IAttachment> removed)
        {
            List<ListViewItem> toRemove = new List<ListViewItem>();
            foreach (IAttachment attachment in removed)
            {
                foreach (ListViewItem item in ListView.Items)
                {
                    if (item.Tag.Equals(attachment)) toRemove.Add(item);
                }
            }
            return toRemove;
        }

        private void UseSemicolon()
        {
            string colon = ";";
            foreach (ListViewItem item in ListView.Items)
            {
                // EndsWith keeps this idempotent, so rows that already end in ';' are not given a
                // second one.
                item.Text = item.Text.EndsWith(colon) ? item.Text : item.Text + colon;
            }
        }

        private void RemoveSemicolon()
        {
            string colon = ";";
            foreach (ListViewItem item in ListView.Items)
            {
                // Strips a single trailing ';' and leaves other labels as they are.
                item.Text = item.Text.EndsWith(colon) ? item.Text.Substring(0, item.Text.Length - colon.Length) : item.Text;
            }
        }

        public void Layout()
        {
            if (!isLayingOut)
            {
                try
                {
                    isLayingOut = true;
                    // For versions at or below OLVersion.UNKNOWN the other form controls are
                    // shifted along with the list; otherwise only the list is laid out.
                    if (outlookUtils.Version <= OLVersion.UNKNOWN)
                    {
                        layoutManager.DoLayoutAndShiftControls(listViewAdapter, formControls);
                    }
                    else
                    {
                        layoutManager.DoLayout(listViewAdapter);
                    }
                }
                finally
                {
                    // Reset in finally, so an exception during layout does not leave later Layout
                    // calls blocked.
                    isLayingOut = false;
                }
            }
        }

        public void SelectAll()
        {
            foreach (ListViewItem item in ListView.Items) item.Selected = true;
        }

        private void KeyPressed(object sender, KeyEventArgs e)
        {
            Fire.Event(keyProcessor, e);
        }

        /// <summary>
        /// Write-only; KeyPressed passes each key event to whichever processor was set last.
        /// </summary>
        public Action<KeyEventArgs> KeyProcessor
        {
            set { keyProcessor = value; }
        }

        /// <summary>
        /// Builds a new list on each read, in ListView.SelectedItems order, from the rows' Tag
        /// values.
        /// </summary>
        public List<IAttachment> SelectedItems
        {
            get
            {
                List<IAttachment> sel = new List<IAttachment>();
                foreach (ListViewItem item in ListView.SelectedItems) sel.Add((IAttachment) item.Tag);
                return sel;
            }
        }

        /// <summary>
        /// Setting the value runs Refresh, which rebuilds every row.
        /// </summary>
        public bool MarkAttachments
        {
            get { return markAttachments; }
            set
            {
                markAttachments = value;
                Refresh();
            }
        }

        public void BindActions(Dictionary<AttachmentActionType, IAction> actions)
        {
            menuItems.BindActions(actions);
        }

        public void SetActionVisibility(AttachmentActionType actionToHide, bool status)
        {
            menuItems.SetActionVisibility(actionToHide, status);
        }


    }
}
