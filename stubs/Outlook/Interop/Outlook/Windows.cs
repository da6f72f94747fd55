// Stand-in for the Outlook host (Microsoft.Office.Interop.Outlook): explorer and inspector windows
// with their command bars, kept in memory; the host raises their events through the methods
// marked "host:".
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>The built-in command bars of Outlook's windows: the menu bar and the standard toolbar with the ids Office gives their controls.</summary>
	public static class BuiltInBars
	{
		public const int FileMenu = 30002, EditMenu = 30003, ViewMenu = 30004, InsertMenu = 30005, FormatMenu = 30006,
			ToolsMenu = 30007, HelpMenu = 30010, FileNewPopup = 30037, ActionsMenu = 30131, ActionsNewPopup = 30150,
			NewMail = 1757, Reply = 354, ReplyAll = 355, Forward = 356, MarkAllAsRead = 1906, HelpAbout = 927,
			InsertFile = 1079, Send = 2617, Save = 3, Close = 1016;

		public static CommandBarsClass ForExplorer()
		{
			var bars = new CommandBarsClass();
			CommandBarClass menu = (CommandBarClass)bars.Add("Menu Bar", MsoBarPosition.msoBarTop, true, false);
			menu.Visible = true;
			CommandBarPopupClass file = Popup(menu, FileMenu, "&File");
			CommandBarPopupClass fileNew = Popup((CommandBarClass)file.CommandBar, FileNewPopup, "Ne&w");
			Button((CommandBarClass)fileNew.CommandBar, NewMail, "&Mail Message");
			Popup(menu, EditMenu, "&Edit");
			CommandBarPopupClass view = Popup(menu, ViewMenu, "&View");
			CommandBarPopupClass tools = Popup(menu, ToolsMenu, "&Tools");
			CommandBarPopupClass actions = Popup(menu, ActionsMenu, "&Actions");
			CommandBarPopupClass actionsNew = Popup((CommandBarClass)actions.CommandBar, ActionsNewPopup, "New");
			Button((CommandBarClass)actionsNew.CommandBar, NewMail, "New &Mail Message");
			Button((CommandBarClass)actions.CommandBar, Reply, "&Reply");
			Button((CommandBarClass)actions.CommandBar, ReplyAll, "Reply to A&ll");
			Button((CommandBarClass)actions.CommandBar, Forward, "For&ward");
			Button((CommandBarClass)view.CommandBar, MarkAllAsRead, "Mark All as Read");
			CommandBarPopupClass help = Popup(menu, HelpMenu, "&Help");
			Button((CommandBarClass)help.CommandBar, HelpAbout, "&About Microsoft Office Outlook");
			CommandBarClass standard = (CommandBarClass)bars.Add("Standard", MsoBarPosition.msoBarTop, false, false);
			standard.Visible = true;
			Button(standard, NewMail, "&New");
			Button(standard, Reply, "&Reply");
			Button(standard, ReplyAll, "Reply to A&ll");
			Button(standard, Forward, "For&ward");
			// The Advanced toolbar is added here with no controls, unlike Outlook, where that
			// toolbar carries its own buttons.
			CommandBarClass advanced = (CommandBarClass)bars.Add("Advanced", MsoBarPosition.msoBarTop, false, false);
			return bars;
		}

		public static CommandBarsClass ForInspector()
		{
			var bars = new CommandBarsClass();
			CommandBarClass menu = (CommandBarClass)bars.Add("Menu Bar", MsoBarPosition.msoBarTop, true, false);
			menu.Visible = true;
			CommandBarPopupClass file = Popup(menu, FileMenu, "&File");
			Button((CommandBarClass)file.CommandBar, Save, "&Save");
			Button((CommandBarClass)file.CommandBar, Close, "&Close");
			Popup(menu, EditMenu, "&Edit");
			Popup(menu, ViewMenu, "&View");
			CommandBarPopupClass insert = Popup(menu, InsertMenu, "&Insert");
			Button((CommandBarClass)insert.CommandBar, InsertFile, "&File...");
			Popup(menu, FormatMenu, "F&ormat");
			Popup(menu, ToolsMenu, "&Tools");
			CommandBarPopupClass actions = Popup(menu, ActionsMenu, "&Actions");
			Button((CommandBarClass)actions.CommandBar, Forward, "For&ward");
			Popup(menu, HelpMenu, "&Help");
			CommandBarClass standard = (CommandBarClass)bars.Add("Standard", MsoBarPosition.msoBarTop, false, false);
			standard.Visible = true;
			Button(standard, Send, "&Send");
			Button(standard, InsertFile, "Insert File");
			Button(standard, Reply, "&Reply");
			Button(standard, ReplyAll, "Reply to A&ll");
			Button(standard, Forward, "For&ward");
			return bars;
		}

		private static CommandBarPopupClass Popup(CommandBarClass bar, int id, string caption)
		{
			var p = (CommandBarPopupClass)bar.Controls.Add(MsoControlType.msoControlPopup, id, null, null, false);
			p.Caption = caption;
			return p;
		}

		private static CommandBarButtonClass Button(CommandBarClass bar, int id, string caption)
		{
			var b = (CommandBarButtonClass)bar.Controls.Add(MsoControlType.msoControlButton, id, null, null, false);
			b.Caption = caption;
			return b;
		}
	}

	public class ExplorerClass : Explorer
	{
		private readonly ApplicationClass app;
		private readonly CommandBarsClass bars = BuiltInBars.ForExplorer();
		private MAPIFolder folder;
		private readonly List<object> selected = new List<object>();

		public ExplorerClass(ApplicationClass app, MAPIFolder folder)
		{
			this.app = app;
			this.folder = folder;
		}

		public Application Application { get { return app; } }
		public CommandBars CommandBars { get { return bars; } }
		public CommandBarsClass Bars { get { return bars; } }
		public string Caption { get { return folder.Name + " - Microsoft Outlook"; } }
		public bool Closed { get; private set; }

		/// <summary>Switching folders asks BeforeFolderSwitch (a handler may cancel), clears the selection and raises FolderSwitch.</summary>
		public MAPIFolder CurrentFolder
		{
			get { return folder; }
			set
			{
				bool cancel = false;
				if (BeforeFolderSwitch != null) BeforeFolderSwitch(value, ref cancel);
				if (cancel) return;
				folder = value;
				selected.Clear();
				if (FolderSwitch != null) FolderSwitch();
				if (SelectionChange != null) SelectionChange();
			}
		}

		public Selection Selection { get { return new SelectionClass(selected); } }

		/// <summary>
		/// Activating an explorer in this stub only raises Activate; the application's
		/// ActiveExplorer stays as it was, whereas in Outlook the activated window comes to the
		/// front and becomes the active explorer.
		/// </summary>
		void _Explorer.Activate() { if (activate != null) activate(); }

		/// <summary>
		/// Display here only runs the activation above; no window is shown.
		/// </summary>
		public void Display() { ((_Explorer)this).Activate(); }

		void _Explorer.Close()
		{
			if (Closed) return;
			Closed = true;
			if (close != null) close();
			app.Closed(this);
		}

		// host:

		/// <summary>host: the user selects these items of the current folder (none clears the selection).</summary>
		public void Select(params object[] items)
		{
			selected.Clear();
			selected.AddRange(items);
			if (SelectionChange != null) SelectionChange();
		}

		/// <summary>host: the window gets or loses the focus.</summary>
		public void SetActive(bool active)
		{
			if (active) { if (activate != null) activate(); }
			else if (Deactivate != null) Deactivate();
		}

		private ExplorerEvents_10_ActivateEventHandler activate;
		private ExplorerEvents_10_CloseEventHandler close;
		event ExplorerEvents_10_ActivateEventHandler ExplorerEvents_10_Event.Activate { add { activate += value; } remove { activate -= value; } }
		event ExplorerEvents_10_CloseEventHandler ExplorerEvents_10_Event.Close { add { close += value; } remove { close -= value; } }
		public event ExplorerEvents_10_DeactivateEventHandler Deactivate;
		public event ExplorerEvents_10_SelectionChangeEventHandler SelectionChange;
		public event ExplorerEvents_10_FolderSwitchEventHandler FolderSwitch;
		public event ExplorerEvents_10_BeforeFolderSwitchEventHandler BeforeFolderSwitch;
	}

	public class InspectorClass : Inspector
	{
		private readonly ApplicationClass app;
		private readonly object item;
		private readonly CommandBarsClass bars = BuiltInBars.ForInspector();

		public InspectorClass(ApplicationClass app, object item)
		{
			this.app = app;
			this.item = item;
			var mail = item as MailItemClass;
			if (mail != null) mail.Shown(this);
			// Outlook 2007 edits every message in Word.
			if (app.Version.StartsWith("12")) EditorType = OlEditorType.olEditorWord;
			// This stub sets WordEditor and HTMLEditor whatever EditorType is. Outlook gives a
			// Word document from WordEditor only when Word is the item's editor.
			WordEditor = new Microsoft.Office.Interop.Word.DocumentClass { Text = () => mail == null ? "" : mail.Body };
			HTMLEditor = new mshtml.HTMLDocumentClass();
		}

		public Application Application { get { return app; } }
		public CommandBars CommandBars { get { return bars; } }
		public CommandBarsClass Bars { get { return bars; } }
		public object CurrentItem { get { return item; } }
		public string Caption { get { var m = item as _MailItem; return (m == null || string.IsNullOrEmpty(m.Subject) ? "Untitled" : m.Subject) + " - Message"; } }
		/// <summary>The editor Outlook uses for the body: Word in Outlook 2007, else HTML unless the host sets Word.</summary>
		public OlEditorType EditorType { get; set; } = OlEditorType.olEditorHTML;
		public object WordEditor { get; private set; }
		public object HTMLEditor { get; private set; }
		public Pages ModifiedFormPages { get { var m = item as MailItemClass; return m == null ? new PagesClass() : m.FormPages; } }
		public bool Visible { get; private set; }
		public bool Closed { get; private set; }

		void _Inspector.Activate() { if (activate != null) activate(); }

		/// <summary>
		/// The Modal argument is ignored and the call always returns at once. In Outlook, a true
		/// Modal shows the inspector as a modal window and blocks until it closes.
		/// </summary>
		public void Display(object Modal = null)
		{
			bool shown = Visible;
			Visible = true;
			if (!shown) app.Shown(this);
			((_Inspector)this).Activate();
		}

		/// <summary>Closes the window: the item saves (olSave) or drops its changes, Close is raised and the window goes.</summary>
		void _Inspector.Close(OlInspectorClose SaveMode)
		{
			if (Closed) return;
			var mail = item as MailItemClass;
			if (mail != null && !mail.CloseItem(SaveMode)) return;
			Closed = true;
			Visible = false;
			if (close != null) close();
			app.Closed(this);
		}

		public void Close(OlInspectorClose SaveMode) { ((_Inspector)this).Close(SaveMode); }


		/// <summary>host: the window gets or loses the focus.</summary>
		public void SetActive(bool active)
		{
			if (active) { if (activate != null) activate(); }
			else if (Deactivate != null) Deactivate();
		}

		private InspectorEvents_10_ActivateEventHandler activate;
		private InspectorEvents_10_CloseEventHandler close;
		event InspectorEvents_10_ActivateEventHandler InspectorEvents_10_Event.Activate { add { activate += value; } remove { activate -= value; } }
		event InspectorEvents_10_CloseEventHandler InspectorEvents_10_Event.Close { add { close += value; } remove { close -= value; } }
		public event InspectorEvents_10_DeactivateEventHandler Deactivate;
	}
}
