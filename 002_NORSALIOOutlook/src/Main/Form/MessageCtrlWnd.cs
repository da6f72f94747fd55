/*
 * Subclasses the native window that draws a message body inside a forms control and gives it a
 * one-item "View Source" context menu. Init takes the control's window handle as the parent, finds
 * the body window under it, attaches to it and wires the caller's click handler to the menu item.
 * Dispose detaches from the window. Right-click and context-menu messages open the menu at the
 * point packed in LParam, and all other messages get default handling.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NORSALIO.Outlook;
using System.Drawing;
using NORSALIO.Common.Platform;
using log4net;

namespace NORSALIO.Outlook.Main.Form
{
	public class MessageCtrlWnd: NativeWindow, IMessageCtrlWnd
	{
		[DllImport("User32", EntryPoint="FindWindowEx")]
		private static extern IntPtr FindWindowEx(IntPtr hwndParent, int hwndChildAfter, string lpszClass, string lpszWindow);
		
		public const int WM_RBUTTONUP = 0x0205;
	    public const int WM_RBUTTONDBLCLK = 0x0206;
	    public const int WM_CONTEXTMENU = 0x7B;
	    private ContextMenu contextMenu;
	    private MenuItem menuItem;
	    private IntPtr hWnd;
	    private IntPtr parentWnd;
	    
	    public MessageCtrlWnd()
		{
			contextMenu= new ContextMenu();
			menuItem= new MenuItem();		
			contextMenu.MenuItems.AddRange(new MenuItem[] {menuItem});
			menuItem.Index= 0;
			menuItem.Text= "&View Source";
		}
	    
		public void Init(MSForms.IControl ctrl, EventHandler viewSourceHandler)
		{
			parentWnd= new IntPtr(ctrl._GethWnd());
			hWnd= FindWindow(parentWnd);
			AssignHandle(hWnd);

			menuItem.Click += viewSourceHandler;
		}
		
		/// <summary>
		/// Searches the children by class name. A matching Internet Explorer_Server or RichEdit20W
		/// child is returned directly, while an AfxWndW or AfxWndA child is searched recursively.
		/// If AfxWndW exists, its result is returned and AfxWndA is not tried. IntPtr.Zero is
		/// returned if nothing matches.
		/// </summary>
		private IntPtr FindWindow(IntPtr wnd)
		{
			IntPtr lastWnd;
			lastWnd= FindWindowEx(wnd, 0, "Internet Explorer_Server", "");
			if(lastWnd != IntPtr.Zero)
				return lastWnd;
			
			lastWnd= FindWindowEx(wnd, 0, "RichEdit20W", "");
			if(lastWnd != IntPtr.Zero)
				return lastWnd;
				
			lastWnd= FindWindowEx(wnd, 0, "AfxWndW", "");
			if(lastWnd != IntPtr.Zero)
				return FindWindow(lastWnd);
				
			lastWnd= FindWindowEx(wnd, 0, "AfxWndA", "");
			if(lastWnd != IntPtr.Zero)
				return FindWindow(lastWnd);
			
			return IntPtr.Zero;
		}
		
		public void Dispose()
		{
			ReleaseHandle();
		}
		
		protected override void WndProc(ref Message msg)
		{
			switch(msg.Msg)
			{
				// These messages are not passed to base.WndProc, so the window's original
				// procedure never sees them.
				case WM_CONTEXTMENU:
				case WM_RBUTTONUP:
				case WM_RBUTTONDBLCLK:
				{
					Point point= new Point(GetXParam(msg.LParam), GetYParam(msg.LParam));					
					ContextMnuUtil.ShowPopupMenu(point, parentWnd, contextMenu);
					break;
				}
					
				default:
					base.WndProc(ref msg);
					break;
			}
		}
		
		/// <summary>
		/// Takes the low 16 bits of LParam as a signed x. Negative values are clamped to 0, so
		/// 0xFFFF, read as -1, becomes 0.
		/// </summary>
		private int GetXParam(IntPtr param)
		{
			short retVal= (short)param;
			if(retVal < 0)
				retVal= 0;
			return retVal;
		}
		
		private int GetYParam(IntPtr param)
		{
			// Takes bits 16 to 31 as a signed y, clamped at 0. For example, 0x00640032 gives y =
			// 100 (and x = 50).
			short retVal= (short)((int)param >> 0x10);
			if(retVal < 0)
				retVal= 0;
			return retVal;
		}
	}
}
