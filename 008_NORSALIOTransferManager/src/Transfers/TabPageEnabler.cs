/*
 * Enables and disables the contents of one tab page while keeping a given set of controls
 * untouched and usable. At construction it records, for each unmodifiable control on this page,
 * the direct child of the page that contains it. Disabling skips those children as well, because
 * disabling a container disables everything inside it.
 */
using System;
using System.Collections.Generic;

namespace NORSALIO.TransferManager.Transfers
{
	internal class TabPageEnabler : ITabPageEnabler
	{
		private System.Windows.Forms.TabPage page;
		private List<System.Windows.Forms.Control> topLevelEnabledControls;
		private List<System.Windows.Forms.Control> unmodifiableControls;

		public TabPageEnabler(System.Windows.Forms.TabPage page,
			IList<System.Windows.Forms.Control> unmodifiableControls)
		{
			this.page = page;
			// Copies the list, so later changes to the caller's list do not affect this instance.
			this.unmodifiableControls = new List<System.Windows.Forms.Control>(unmodifiableControls);
			topLevelEnabledControls = GetTopLevelEnabledControls(unmodifiableControls, page);
		}

		private static List<System.Windows.Forms.Control> GetTopLevelEnabledControls(IList<System.Windows.Forms.Control> unmodifiableControls,
			System.Windows.Forms.TabPage page)
		{
			List<System.Windows.Forms.Control> topLevelEnabledControls = new List<System.Windows.Forms.Control>();
			foreach (System.Windows.Forms.Control control in unmodifiableControls)
			{
				System.Windows.Forms.Control topLevelControl = GetTopLevelEnabledControl(page, control);
				if (topLevelControl != null && ! topLevelEnabledControls.Contains(topLevelControl))
				{
					topLevelEnabledControls.Add(topLevelControl);
				}
			}
			return topLevelEnabledControls;
		}

		private static System.Windows.Forms.Control GetTopLevelEnabledControl(System.Windows.Forms.TabPage page,
			System.Windows.Forms.Control control)
		{
			// Walks up the parents. For a button inside a panel on this page, the recursion
			// reaches the panel, whose parent is the page, and returns the panel. Reaching a form
			// first, or a different tab page, yields null.
			if (control.Parent is System.Windows.Forms.Form)
				return null;
			else if (control.Parent is System.Windows.Forms.TabPage)
				return control.Parent == page ? control : null;
			else
				return GetTopLevelEnabledControl(page, control.Parent);
		}

		public bool Enabled
		{
			get
			{
				return page.Enabled;
			}
			set
			{
				// Disabling touches only the direct children of the page and leaves the page
				// itself enabled, so the kept controls and their containers stay reachable.
				if (! value)
				{
					foreach (System.Windows.Forms.Control control in page.Controls)
					{
						if (! topLevelEnabledControls.Contains(control) && ! unmodifiableControls.Contains(control))
						{
							control.Enabled = false;
						}
					}
				}
                else
                {
                    // Enabling turns the page back on and re-enables every direct child except the
                    // unmodifiable ones, including the containers that disabling left enabled.
                    page.Enabled = true;
					foreach (System.Windows.Forms.Control control in page.Controls)
					{
						if (! unmodifiableControls.Contains(control))
						{
							control.Enabled = true;
						}
					}
                }
			}
		}
	}
}
