// Stand-in for the Outlook host: shows a window's command bars (the menu bar and the visible
// toolbars) as WinForms menus and tool strips; a click runs the control as Office does.
using System;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace OutlookHost
{
	public static class BarsView
	{
		/// <summary>Fills the panel with one strip per visible bar, in the bars' order.</summary>
		public static void Show(Control panel, CommandBarsClass bars, Action afterClick)
		{
			panel.SuspendLayout();
			panel.Controls.Clear();
			int height = 0;
			foreach (CommandBarClass bar in bars.All)
			{
				if (!bar.Visible) continue;
				ToolStrip strip = bar.IsMenuBar ? new MenuStrip() : new ToolStrip();
				strip.Name = bar.Name;
				strip.Dock = DockStyle.Top;
				foreach (CommandBarControlClass control in bar.ControlList.All)
					if (control.Visible) strip.Items.Add(Item(control, afterClick, bar.IsMenuBar));
				panel.Controls.Add(strip);
				strip.BringToFront();
				height += strip.PreferredSize.Height;
			}
			panel.Height = height;
			panel.ResumeLayout();
		}

		/// <summary>A popup is a menu; a button is a menu entry in a menu and a tool button on a toolbar.</summary>
		private static ToolStripItem Item(CommandBarControlClass control, Action afterClick, bool inMenu)
		{
			var popup = control as CommandBarPopupClass;
			if (popup != null)
			{
				var menu = new ToolStripMenuItem(control.Caption);
				foreach (CommandBarControlClass inner in ((CommandBarClass)popup.CommandBar).ControlList.All)
					if (inner.Visible)
					{
						if (inner.BeginGroup && menu.DropDownItems.Count > 0) menu.DropDownItems.Add(new ToolStripSeparator());
						menu.DropDownItems.Add(Item(inner, afterClick, true));
					}
				return menu;
			}
			var button = (CommandBarButtonClass)control;
			string text = control.Caption.Length > 0 ? control.Caption : control.TooltipText;
			bool down = button.State == MsoButtonState.msoButtonDown;
			ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem(text) { Checked = down } : new ToolStripButton(text) { Checked = down };
			item.ToolTipText = control.TooltipText;
			item.Enabled = control.Enabled;
			item.Tag = control;
			item.Click += delegate { button.Execute(); afterClick(); };
			return item;
		}
	}
}
