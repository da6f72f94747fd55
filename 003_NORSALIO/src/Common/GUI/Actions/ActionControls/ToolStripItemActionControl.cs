/*
 * Adapts a ToolStripItem to the action-control base. Enabled and Visible pass through to the item
 * until it is disposed; after that they read false and ignore writes. The item's Click raises the
 * Action event.
 */
using System.Windows.Forms;

namespace NORSALIO.Common.GUI.Actions.ActionControls
{
	public class ToolStripItemActionControl : WinFormsComponentActionControl
	{
		private ToolStripItem item;

		public ToolStripItemActionControl(ToolStripItem item) : base(item)
		{
			this.item = item;
		}

		override public bool Enabled
		{
			get { return !Disposed && item.Enabled;	}
			set { if (!Disposed) item.Enabled = value;	}
		}
		override public bool Visible
		{
			get { return !Disposed && item.Visible;	}
			set { if (!Disposed) item.Visible = value;	}
		}

		protected override void Subscribe() { item.Click += FireEvent; }
		protected override void Unsubscribe() {item.Click -= FireEvent; }
	}
}
