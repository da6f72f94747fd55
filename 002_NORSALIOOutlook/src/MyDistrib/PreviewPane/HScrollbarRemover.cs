/*
 * Subclasses an existing window through NativeWindow and strips its horizontal-scrollbar style
 * before every message, resetting the style whenever something adds it.
 */
using System;
using System.Windows.Forms;

using NORSALIO.Outlook.Common;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.MyDistrib.PreviewPane
{
	public class HScrollbarRemover : NativeWindow
	{
		public HScrollbarRemover(IntPtr handle)
		{
			AssignHandle(handle);
		}		

		protected override void WndProc(ref Message m)
		{
			// remove horizontal scrollbar style before handling each message
			Win32.RemoveWindowStyle(Handle, Win32.Constants.WS_HSCROLL);
			base.WndProc (ref m);
		}
	}
}
