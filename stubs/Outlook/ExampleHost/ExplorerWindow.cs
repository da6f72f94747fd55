// Stand-in for the Outlook host: the main (explorer) window. It shows the command bars with the
// add-in's buttons, the folders and the items of the current folder, and fires the host events:
// folder switch, selection, new and received mail, opening items, the options dialog, quit.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
	public class ExplorerWindow : Form
	{
		private readonly AddinHost host;
		private readonly ExplorerClass explorer;
		private readonly Panel bars = new Panel { Dock = DockStyle.Top };
		private readonly TreeView folders = new TreeView { Dock = DockStyle.Left, Width = 200, HideSelection = false, Name = "Folders" };
		private readonly ListView items = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, Name = "Items" };
		private readonly Label webView = new Label { Dock = DockStyle.Top, AutoSize = true, Name = "WebView" };
		private readonly Panel main = new Panel { Dock = DockStyle.Fill };
		private Control page;
		private string shownPage = "";
		private bool quitting, filling;

		public ExplorerWindow(AddinHost host, ExplorerClass explorer)
		{
			this.host = host;
			this.explorer = explorer;
			Text = explorer.Caption;
			Size = new Size(900, 600);
			items.Columns.Add("Subject", 380);
			items.Columns.Add("From", 180);
			items.Columns.Add("Class", 200);

			main.Controls.Add(items);
			main.Controls.Add(webView);
			Controls.Add(main);
			Controls.Add(folders);
			Controls.Add(Buttons());
			Controls.Add(bars);

			FillFolders();
			folders.AfterSelect += delegate { Run(() => explorer.CurrentFolder = (MAPIFolder)folders.SelectedNode.Tag); };
			items.SelectedIndexChanged += delegate { if (!filling) Run(SelectItems); };
			items.DoubleClick += delegate { Run(OpenSelected); };
			Activated += delegate { explorer.SetActive(true); RefreshView(); };
			Deactivate += delegate { explorer.SetActive(false); };
			FormClosing += OnClosing;
			// The add-in builds its buttons and folders once the message loop runs.
			Shown += delegate { BeginInvoke(new System.Action(RefreshView)); };
			host.Application.InspectorShown += ShowInspector;
			RefreshView();
			// The add-in changes its bars at any time (buttons enabled by selection, bars added late):
			// the strips follow once a second.
			var barsTimer = new Timer { Interval = 1000 };
			// A change the add-in makes to its bars shows up here only at the next tick, up to a
			// second late, or at the next RefreshView; Outlook redraws its bars as soon as they
			// change.
			barsTimer.Tick += delegate { if (!quitting && BarsView.Signature(explorer.Bars) != shownBars) ShowBars(); };
			barsTimer.Start();
			FormClosed += delegate { barsTimer.Dispose(); };
		}

		private string shownBars;

		private void ShowBars()
		{
			shownBars = BarsView.Signature(explorer.Bars);
			BarsView.Show(bars, explorer.Bars, RefreshView);
		}

		public ExplorerClass Explorer { get { return explorer; } }

		private int shownFolders = -1;

		private static int CountFolders(Folders list)
		{
			int n = 0;
			foreach (MAPIFolder f in list) n += 1 + CountFolders(f.Folders);
			return n;
		}

		private void FillFolders()
		{
			shownFolders = CountFolders(((NameSpaceClass)host.Application.Session).Root.Folders);
			folders.Nodes.Clear();
			foreach (MAPIFolder f in ((NameSpaceClass)host.Application.Session).Root.Folders)
				folders.Nodes.Add(Node(f));
			folders.ExpandAll();
		}

		private static TreeNode Node(MAPIFolder folder)
		{
			var node = new TreeNode(folder.Name) { Tag = folder };
			foreach (MAPIFolder f in folder.Folders) node.Nodes.Add(Node(f));
			return node;
		}

		private Control Buttons()
		{
			var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
			panel.Controls.Add(HostButton("New Mail", NewMail));
			panel.Controls.Add(HostButton("Receive Mail", ReceiveMail));
			panel.Controls.Add(HostButton("Open", OpenSelected));
			panel.Controls.Add(HostButton("Options...", ShowOptions));
			panel.Controls.Add(HostButton("New Window", () => new ExplorerWindow(host, host.Application.OpenExplorer(explorer.CurrentFolder)).Show()));
			panel.Controls.Add(HostButton("Refresh", RefreshView));
			panel.Controls.Add(HostButton("Quit", Close));
			return panel;
		}

		private Button HostButton(string text, System.Action action)
		{
			var b = new Button { Text = text, AutoSize = true, Name = "Host" + text.Replace(" ", "").Replace(".", "") };
			b.Click += delegate { Run(action); };
			return b;
		}

		private void NewMail()
		{
			((MailItemClass)host.Application.CreateItem(OlItemType.olMailItem)).Display();
		}

		/// <summary>A message arrives in the Inbox from a sender, to the user and one more recipient.</summary>
		private void ReceiveMail()
		{
			// Each arrival is the same fixed message, which the host delivers into the Inbox
			// itself; Outlook instead receives real messages from a mail server.
			var mail = new MailItemClass(host.Application, "IPM.Note");
			mail.Subject = "Project files";
			mail.Body = "Please find the plans attached.";
			mail.Recipients.Add(host.Application.UserAddress);
			mail.Recipients.Add("colleague@example.com");
			mail.Deliver("Sender", "sender@example.com", null);
			RefreshView();
		}

		private void SelectItems()
		{
			var selected = new List<object>();
			foreach (ListViewItem i in items.SelectedItems) selected.Add(i.Tag);
			explorer.Select(selected.ToArray());
		}

		private void OpenSelected()
		{
			foreach (ListViewItem i in items.SelectedItems)
			{
				var mail = i.Tag as MailItemClass;
				if (mail != null) mail.Display();
			}
		}

		/// <summary>Tools/Options: the add-in's pages are shown in a dialog whose OK applies the changed ones.</summary>
		private void ShowOptions()
		{
			PropertyPagesClass pages = host.Application.OpenOptionsDialog();
			using (var dialog = new Form { Text = "Options", Size = new Size(640, 560) })
			{
				var tabs = new TabControl { Dock = DockStyle.Fill };
				for (int i = 0; i < pages.Count; i++)
				{
					var tab = new TabPage(pages.Titles[i]);
					var page = pages.All[i] as Control;
					if (page != null) { page.Dock = DockStyle.Fill; tab.Controls.Add(page); }
					tabs.TabPages.Add(tab);
				}
				// The dialog offers only OK, so pages are applied only when it closes with OK and
				// are not applied when it is closed any other way; Outlook's Options dialog also
				// has Cancel and Apply buttons.
				var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
				dialog.Controls.Add(tabs);
				dialog.Controls.Add(ok);
				if (dialog.ShowDialog(this) == DialogResult.OK)
					foreach (object page in pages)
					{
						var p = page as PropertyPage;
						if (p != null && p.Dirty) p.Apply();
					}
			}
		}

		private void ShowInspector(InspectorClass inspector)
		{
			if (explorer != host.Application.ActiveExplorer()) return;
			var window = new InspectorWindow(host, inspector);
			window.FormClosed += delegate { RefreshView(); };
			window.Show(this);
		}

		private void OnClosing(object sender, FormClosingEventArgs e)
		{
			if (quitting) return;
			quitting = true;
			host.Application.InspectorShown -= ShowInspector;
			if (host.Application.Explorers.Count > 1) { ((_Explorer)explorer).Close(); return; }
			Run(host.Quit);
		}

		private void Run(System.Action action)
		{
			try { action(); }
			catch (System.Exception e) { MessageBox.Show(this, e.ToString(), "Host"); }
			RefreshView();
		}

		/// <summary>The folder's home page in place of its items (the add-in disposes its own control when the folder is left).</summary>
		public Control Page { get { return page; } }

		private void ShowPage(string url)
		{
			shownPage = url;
			if (page != null) main.Controls.Remove(page);
			page = null;
			try
			{
				page = FolderPage.Open(url);
			}
			finally
			{
				if (page != null)
				{
					page.Dock = DockStyle.Fill;
					main.Controls.Add(page);
					page.BringToFront();
				}
				items.Visible = page == null;
			}
		}

		/// <summary>Shows the current bars, the web view of the folder and its items.</summary>
		public void RefreshView()
		{
			if (quitting) return;
			Text = explorer.Caption;
			if (shownFolders != CountFolders(((NameSpaceClass)host.Application.Session).Root.Folders)) FillFolders();
			ShowBars();
			MAPIFolder folder = explorer.CurrentFolder;
			webView.Text = folder.WebViewOn ? "Folder home page: " + folder.WebViewURL : "";
			if ((folder.WebViewOn ? folder.WebViewURL : "") != shownPage) ShowPage(folder.WebViewOn ? folder.WebViewURL : "");
			// The list is filled anew with the explorer's selection kept.
			var selection = new List<object>(explorer.Selection.Cast<object>());
			filling = true;
			items.BeginUpdate();
			items.Items.Clear();
			foreach (object o in folder.Items)
			{
				var mail = o as MailItemClass;
				// Only mail items reach the list, and items of any other kind in the folder are
				// skipped; Outlook's explorer lists the folder's items of every kind.
				if (mail == null) continue;
				var row = new ListViewItem(new[] { mail.Subject, mail.SenderName, mail.MessageClass }) { Tag = mail };
				items.Items.Add(row).Selected = selection.Contains(mail);
			}
			items.EndUpdate();
			filling = false;
		}
	}
}
