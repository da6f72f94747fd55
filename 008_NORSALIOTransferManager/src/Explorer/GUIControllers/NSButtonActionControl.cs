/*
 * Adapts an NSButton to IActionControl. The constructor hooks the button's Click once, OnClick
 * passes each click to whatever handlers are subscribed to Action at that moment, and Enabled
 * reads and writes the button's own Enabled.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NSPAControls;

namespace NORSALIO.TransferManager.Explorer.GUIControllers {
	public class NSButtonActionControl : IActionControl {
		private NSButton btn;
		private EventHandler action;
		
		public NSButtonActionControl(NSButton btn) {
			this.btn = btn;
			btn.Click += OnClick;
		}
		
		void OnClick (object sender, EventArgs e) {
			if (action != null)
				action(sender, e);
		}

		#region IActionControl implementation
		public event EventHandler Action {
			add {
				action += value;
			}
			remove {
				action -= value;
			}
		}
		
		public bool Enabled {
			get {
				return btn.Enabled;
			}
			set {
				btn.Enabled = value;
			}
		}
		public void Attach () {
		}
		public void Free () {
		}
		#endregion

	}
}
