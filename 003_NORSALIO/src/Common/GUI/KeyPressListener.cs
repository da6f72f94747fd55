/*
 * Raises KeyPressed on a key release only when that release matches the keystroke recorded at the
 * control's last key-down. A release whose press this listener never saw is therefore ignored.
 * Losing focus or a visibility change clears the recorded key. Dispose removes all four handlers
 * and drops the control reference.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Common.GUI
{
	public class KeyPressListener : IDisposable
	{
		public event Action<KeyEventArgs> KeyPressed;

		public KeyPressListener(Control control)
		{
			this.control = control;
			control.KeyDown += OnKeyDown;
			control.KeyUp += OnKeyUp;
			control.LostFocus += OnLostFocus;
			control.VisibleChanged += OnVisibleChanged;
		}

		private void OnVisibleChanged(object sender, EventArgs e)
		{
			pressedKey = null;
		}

		private void OnLostFocus(object sender, EventArgs e)
		{
			pressedKey = null;
		}

		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			// A later key-down overwrites the recorded stroke, so only the most recent press can
			// be matched.
			pressedKey = KeyStroke.FromKeyEventArgs(e);
		}

		private void OnKeyUp(object sender, KeyEventArgs e)
		{
			if (KeyStroke.FromKeyEventArgs(e).Equals(pressedKey))
				Fire.Event(KeyPressed, e);
		}

		public void Dispose()
		{
			control.KeyDown -= OnKeyDown;
			control.KeyUp -= OnKeyUp;
			control.LostFocus -= OnLostFocus;
			control.VisibleChanged -= OnVisibleChanged;
			control = null;
		}

		/// <summary>
		/// This is null whenever no press is pending.
		/// </summary>
		private KeyStroke pressedKey = null;
		private Control control;
	}
}
