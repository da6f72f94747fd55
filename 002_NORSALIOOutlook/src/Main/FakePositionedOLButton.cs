/*
 * Implements the positioned button interface without any real toolbar control. Property values are
 * kept in fields and returned unchanged, and identifiers are fixed at -1. Image setters, Remove,
 * Attach, Free and Dispose do nothing, so the object only holds state that callers set and read
 * back.
 */
using System;

using System.Windows.Forms;
using NORSALIO.Outlook.Main;
using Microsoft.Office.Core;
using System.Drawing;
using NORSALIO.Outlook.Toolbars;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;

namespace NORSALIO.Outlook.Main
{
	class FakePositionedOLButton: IPositionedOLButton
	{
		private int position;
		/// <summary>
		/// Defaults are disabled, hidden, empty strings, button up, no group start, no switch or
		/// capture, and OnFree.Nothing; the constructor sets only the position.
		/// </summary>
		private bool enabled = false;
		private string tag = String.Empty;
		private string caption = String.Empty;
		private string tooltip = String.Empty;
		private bool visible = false;
		private bool beginGroup = false;
		private MsoButtonState state = MsoButtonState.msoButtonUp;
		private bool switchState = false;
		private bool captureOnClick = false;
		private OnFree onFree = OnFree.Nothing;

		public FakePositionedOLButton(int position)
		{
			this.position = position;
		}

		#region NORSALIO.Outlook.Toolbars.IOLButton Members

		public int Position
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
			}
		}

		/// <summary>
		/// No underlying control exists, so Id and Index both always report -1.
		/// </summary>
		public int Id
		{
			get { return -1; }
		}

		public int Index
		{
			get { return -1; }
		}

		public string Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}

		public string Caption
		{
			get
			{
				return caption;
			}
			set
			{
				caption = value;
			}
		}

		public string Tooltip
		{
			get
			{
				return tooltip;
			}
			set
			{
				tooltip = value;
			}
		}

		public bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				visible = value;
			}
		}

		public bool BeginGroup
		{
			get
			{
				return beginGroup;
			}
			set
			{
				beginGroup = value;
			}
		}

		public MsoButtonState State
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
			}
		}

		public bool SwitchState
		{
			get
			{
				return switchState;
			}
			set
			{
				switchState = value;
			}
		}

		/// <summary>
		/// Icon and Mask have setters only, and any image assigned is discarded.
		/// </summary>
		public Image Icon
		{
			set {}
		}

		public Image Mask
		{
			set {}
		}

		public bool CaptureOnClick
		{
			get
			{
				return captureOnClick;
			}
			set
			{
				captureOnClick = value;
			}
		}

		public OnFree OnFree
		{
			get
			{
				return onFree;
			}
			set
			{
				onFree = value;
			}
		}

		/// <summary>
		/// Handlers added to OnClick are stored here, and within this class they are invoked only
		/// from ToDisableEventNotUsedWarning.
		/// </summary>
		private NoArgsAction onClick;
		public event NoArgsAction OnClick
		{
			add { onClick += value; }
			remove { onClick -= value; }
		}

		/// <summary>
		/// Nothing is attached to a toolbar, so there is nothing to remove, free or dispose.
		/// </summary>
		public void Remove() {}

		#endregion

		#region IOLControl Members

		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}

		#endregion

		#region IActionControl Members

		private EventHandler eventHandler;
		public event EventHandler Action
		{
			add { eventHandler += value; }
			remove { eventHandler -= value; }
		}

		#endregion

		#region ClientButton Members

		public void Attach() {}
		public void Free() {}			

		#endregion

		#region IDisposable Members

		public void Dispose() {}

		#endregion

		/// <summary>
		/// Reads and invokes both stored event delegates directly. Action handlers receive a null
		/// sender and EventArgs.Empty.
		/// </summary>
		public void ToDisableEventNotUsedWarning()
		{
			onClick();
			eventHandler(null, EventArgs.Empty);
		}
	}
}
