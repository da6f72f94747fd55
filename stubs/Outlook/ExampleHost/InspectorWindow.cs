// Stand-in for the Outlook host: an inspector window. It shows the item's form pages (or plain
// To/Subject/Body fields), the add-in's ribbon for the item (Outlook 2007) and the command bars,
// and fires the inspector's events: activation, Send, Save, Close.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
	public class InspectorWindow : Form
	{
		private readonly AddinHost host;
		private readonly InspectorClass inspector;
		private readonly MailItemClass item;
		private readonly Panel bars = new Panel { Dock = DockStyle.Top };
		private readonly FlowLayoutPanel ribbon = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, Name = "Ribbon" };
		private readonly List<KeyValuePair<RibbonButton, Button>> ribbonButtons = new List<KeyValuePair<RibbonButton, Button>>();
		private readonly List<System.Action> refreshers = new List<System.Action>();

		public InspectorWindow(AddinHost host, InspectorClass inspector)
		{
			this.host = host;
			this.inspector = inspector;
			item = inspector.CurrentItem as MailItemClass;
			Text = inspector.Caption;
			Size = new Size(720, 560);

			Control body = item != null && item.FormPages.Count > 0 ? FormPages() : PlainFields();
			body.Dock = DockStyle.Fill;
			Controls.Add(body);
			Controls.Add(Buttons());
			Controls.Add(ribbon);
			Controls.Add(bars);
			ShowRibbon();
			RefreshView();

			Activated += delegate { inspector.SetActive(true); RefreshView(); };
			Deactivate += delegate { inspector.SetActive(false); };
			FormClosing += delegate { if (!inspector.Closed) inspector.Close(OlInspectorClose.olPromptForSave); };
		}

		public InspectorClass Inspector { get { return inspector; } }
		public IEnumerable<KeyValuePair<RibbonButton, Button>> RibbonButtons { get { return ribbonButtons; } }

		private void ShowRibbon()
		{
			// Only Outlook 2007 (a version starting with 12) gets a ribbon here, and only for a
			// mail item. Outlook 2010 and later also show the add-in's inspector ribbon, so a
			// later version passed to this host shows no ribbon at all.
			if (!host.Application.Version.StartsWith("12") || item == null) return;
			string ribbonId = item.Sent ? "Microsoft.Outlook.Mail.Read" : "Microsoft.Outlook.Mail.Compose";
			foreach (RibbonButton b in host.RibbonButtons(ribbonId))
			{
				RibbonButton button = b;
				var control = new Button { Text = button.Label.Length > 0 ? button.Label : button.Id, AutoSize = true, Name = button.Id };
				control.Click += delegate { Run(() => host.Click(button, inspector)); };
				ribbon.Controls.Add(control);
				ribbonButtons.Add(new KeyValuePair<RibbonButton, Button>(button, control));
			}
		}

		/// <summary>The item's form pages, then the add-in's form regions (Outlook 2007).</summary>
		private Control FormPages()
		{
			var tabs = new TabControl();
			tabs.SelectedIndexChanged += delegate { RefreshView(); };
			var regions = host.ShowFormRegions(inspector);
			// Each form region becomes a tab of its own after the item's pages. In Outlook an
			// adjoining form region is shown at the foot of the default page rather than on a
			// separate tab.
			foreach (MSForms.UserFormClass page in item.FormPages.Cast<MSForms.UserFormClass>().Concat(regions))
			{
				var tab = new TabPage(regions.Contains(page) ? page.Name + " (form region)" : page.Name) { AutoScroll = true };
				int top = 8;
				foreach (object site in page.Controls)
				{
					Control shown = Show((MSForms.IControl)site, page);
					if (shown == null) continue;
					shown.Location = new Point(8, top);
					top += shown.Height + 6;
					tab.Controls.Add(shown);
				}
				tabs.TabPages.Add(tab);
			}
			return tabs;
		}

		/// <summary>The control of the page as a WinForms control bound to it.</summary>
		private Control Show(MSForms.IControl site, MSForms.UserFormClass page)
		{
			object control = page.Controls.Item(site.Name);
			var text = control as MSForms.TextBox;
			var olkText = control as Outlook2007.OlkTextBox;
			if (text != null || olkText != null)
			{
				var field = (MSForms.Control)control;
				Func<string> read = () => (text != null ? text.Text : olkText.Text) ?? "";
				var box = new TextBox { Name = site.Name, Width = 560, Multiline = site.Name == "Message" || site.Name == "tbxProtectedMsg" };
				if (box.Multiline) box.Height = 100;
				box.TextChanged += delegate { if (read() != box.Text) { if (text != null) text.Text = box.Text; else olkText.Text = box.Text; } };
				refreshers.Add(() => { if (box.Text != read()) box.Text = read(); box.Enabled = field.Enabled; box.Visible = field.Visible; });
				return Labelled(site.Name, box);
			}
			var label = control as MSForms.Label;
			if (label != null)
			{
				var l = new Label { Name = site.Name, AutoSize = true };
				refreshers.Add(() => { l.Text = label.Caption.Length > 0 ? label.Caption : label.Name; l.Visible = label.Visible; });
				return l;
			}
			var check = control as MSForms.CheckBox;
			if (check != null)
			{
				var c = new CheckBox { Name = site.Name, Text = site.Name, AutoSize = true };
				c.CheckedChanged += delegate { check.Value = c.Checked; };
				refreshers.Add(() => { c.Checked = Convert.ToBoolean(check.Value); c.Enabled = check.Enabled; });
				return c;
			}
			var command = control as MSForms.CommandButton;
			if (command != null)
				return ClickButton(site.Name, command.Caption, () => command.PerformClick(), () => command.Enabled);
			var calendar = control as CalendarButton;
			if (calendar != null)
				return ClickButton(site.Name, "Calendar...", () => calendar.PerformClick(), () => ((JalriTor._PelteRex)calendar).get_Enabled());
			var olkButton = control as Outlook2007.OlkCommandButton;
			if (olkButton != null)
				return ClickButton(site.Name, olkButton.Caption, () => olkButton.PerformClick(), () => olkButton.Enabled);
			var winControl = control as Control;
			if (winControl != null)
			{
				winControl.Size = new Size(560, 80);
				return winControl;
			}
			// A control of any other type is left off the tab here, while Outlook draws every
			// control that is on the page.
			return null;
		}

		private Control ClickButton(string name, string caption, System.Action click, Func<bool> enabled)
		{
			var b = new Button { Name = name, Text = string.IsNullOrEmpty(caption) ? name : caption, AutoSize = true };
			b.Click += delegate { Run(click); };
			refreshers.Add(() => b.Enabled = enabled());
			return b;
		}

		private static Control Labelled(string caption, Control control)
		{
			var panel = new Panel { Width = 680, Height = control.Height };
			panel.Controls.Add(new Label { Text = caption, Width = 110, Location = new Point(0, 3) });
			control.Location = new Point(112, 0);
			panel.Controls.Add(control);
			return panel;
		}

		private Control PlainFields()
		{
			var panel = new Panel();
			var to = new TextBox { Name = "To", Width = 560, Location = new Point(112, 8) };
			var subject = new TextBox { Name = "Subject", Width = 560, Location = new Point(112, 36) };
			var body = new TextBox { Name = "Body", Width = 660, Height = 300, Multiline = true, Location = new Point(8, 66) };
			panel.Controls.Add(new Label { Text = "To", Location = new Point(8, 11), Width = 100 });
			panel.Controls.Add(new Label { Text = "Subject", Location = new Point(8, 39), Width = 100 });
			panel.Controls.AddRange(new Control[] { to, subject, body });
			if (item != null)
			{
				to.Text = item.To; subject.Text = item.Subject; body.Text = item.Body;
				to.Leave += delegate { if (item.To != to.Text) item.To = to.Text; };
				subject.Leave += delegate { if (item.Subject != subject.Text) item.Subject = subject.Text; };
				body.Leave += delegate { if (item.Body != body.Text) item.Body = body.Text; };
			}
			return panel;
		}

		private Control Buttons()
		{
			var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
			panel.Controls.Add(HostButton("Send", () => ((_MailItem)item).Send()));
			panel.Controls.Add(HostButton("Save", () => item.Save()));
			panel.Controls.Add(HostButton("Close", () => inspector.Close(OlInspectorClose.olPromptForSave)));
			return panel;
		}

		private Button HostButton(string text, System.Action action)
		{
			var b = new Button { Text = text, AutoSize = true, Name = "Host" + text };
			b.Click += delegate { Run(action); };
			return b;
		}

		private void Run(System.Action action)
		{
			try { action(); }
			catch (System.Exception e) { MessageBox.Show(this, e.ToString(), "Host"); }
			if (inspector.Closed) Close(); else RefreshView();
		}

		/// <summary>Shows the current state of the bars, the ribbon and the form's controls.</summary>
		public void RefreshView()
		{
			Text = inspector.Caption;
			// After a bar's click as after a button's: the window goes once its item is closed.
			BarsView.Show(bars, inspector.Bars, () => Run(delegate { }));
			foreach (KeyValuePair<RibbonButton, Button> p in ribbonButtons)
			{
				try
				{
					p.Value.Visible = host.IsVisible(p.Key, inspector);
					p.Value.Enabled = host.IsEnabled(p.Key, inspector);
				}
				catch (System.Exception) { p.Value.Enabled = false; }
			}
			foreach (System.Action refresh in refreshers) refresh();
		}
	}
}
