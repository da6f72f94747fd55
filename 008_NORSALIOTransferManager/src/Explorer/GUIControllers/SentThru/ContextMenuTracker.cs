/*
 * Owns a context menu and four fixed menu items. When the menu pops up it is emptied and
 * OnPopupContextMenu is raised with it, so subscribers fill it, for example through
 * FillContextMenu. When it collapses it is emptied again. InitActions attaches each
 * caller-supplied action to its item through a MenuActionControl.
 */
using System;
using System.Windows.Forms;

using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions.ActionControls;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
    class ContextMenuTracker
    {
        private ContextMenu contextMenu;

        private MenuItem openItem;
        private MenuItem expireItem;
        private MenuItem refreshItem;
        private MenuItem deleteItem;

        public ContextMenuTracker()
        {
            openItem = new MenuItem("&Open");
            openItem .DefaultItem = true;
            expireItem =  new MenuItem("E&xpire Now");
            refreshItem =  new MenuItem("&Refresh Sent Thru List");
            deleteItem =  new MenuItem("&Delete");
            // Del is set as the item's shortcut and shown beside its caption.
            deleteItem.Shortcut = Shortcut.Del;
            deleteItem.ShowShortcut = true;
            
            contextMenu = new ContextMenu();
            contextMenu.Popup += new EventHandler(PopupContextMenu);
            contextMenu.Collapse += new EventHandler(CollapseContextMenu);
        }

        private event Action<ContextMenu> onPopupContextMenu;

        public event Action<ContextMenu> OnPopupContextMenu
        {
            add
            {
                // Add and remove lock the instance, so concurrent subscribers do not lose each
                // other's changes.
                lock (this)
                {
                    onPopupContextMenu += value;
                }
            }
            remove
            {
                lock (this)
                {
                    onPopupContextMenu -= value;
                }
            }

        }

        public ContextMenu ContextMenu
        {
            get { return contextMenu; }
        }

        private void PopupContextMenu(object sender, EventArgs e)
        {
            // The same item objects are reused on every popup, so the menu is cleared first to
            // avoid adding them twice.
            contextMenu.MenuItems.Clear();
            Fire.Event(onPopupContextMenu, contextMenu);
        }

        private void CollapseContextMenu(object sender, EventArgs e)
        {
            contextMenu.MenuItems.Clear();
        }

        public void InitActions(IAction open, IAction expire, IAction refresh, IAction delete)
        {
            open.AddControl(new MenuActionControl(openItem));
            expire.AddControl(new MenuActionControl(expireItem));
            refresh.AddControl(new MenuActionControl(refreshItem));
            delete.AddControl(new MenuActionControl(deleteItem));
        }

        public void FillContextMenu(ContextMenu menu)
        {
            menu.MenuItems.Add(openItem);
            menu.MenuItems.Add(expireItem);
            // A caption of "-" makes WinForms draw a separator. New separators are created on each
            // fill, while the four items are shared.
            menu.MenuItems.Add(new MenuItem("-"));
            menu.MenuItems.Add(refreshItem);
            menu.MenuItems.Add(new MenuItem("-"));
            menu.MenuItems.Add(deleteItem);
        }
    }
}
