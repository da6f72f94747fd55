/*
 * Static helpers for bringing forms forward, minimizing or flashing them, and hiding them to or
 * restoring them from the notification area. MinimizeToTray and RestoreFromTray draw the shell's
 * caption animation between the window and a tray rectangle, but only when the system's minimize
 * animation setting is on. GetTrayWndRect finds that rectangle from the taskbar window and narrows
 * it by walking the taskbar's child windows through FindTrayWindow. Without a taskbar it falls
 * back to a 150 by 30 box in the bottom right corner of the working area. Show, Minimize and Flash
 * use CanUseHandle to skip null or disposed forms.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using NORSALIO.Platform;

namespace NORSALIO.Common.GUI
{
	public class FormUtils
	{
		public static void Show(Form form)
		{
			if (!form.Visible)
			{
				form.Show();
			}
			// Only a minimized window is restored, and the request is posted asynchronously before
			// Activate runs.
			if (CanUseHandle(form) && Win32.IsIconic(form.Handle))
			{
				Win32.ShowWindowAsync(form.Handle, Win32.SW_RESTORE);
			}
			form.Activate();
		}

		public static void Minimize(Form form)
		{
			if (CanUseHandle(form))
			{
				Win32.ShowWindow(form.Handle, Win32.SW_MINIMIZE);
			}
		}

		public static void Flash(Form form)
		{
			if (CanUseHandle(form))
			{
				for (int time = 0; time < 3; time++)
				{
					Win32.FlashWindow(form.Handle, true);
					System.Threading.Thread.Sleep(300);
					Win32.FlashWindow(form.Handle, true);
				}
			}
		}

		/// <summary>
		/// Records the form's maximized state, and its size while it is neither maximized nor
		/// minimized.
		/// </summary>
		public static void UpdateFormLayoutState(IFormLayoutParameters form, FormLayoutState state)
		{
			// A minimized form stores Maximized as false and leaves the stored size unchanged,
			// because only the Normal state updates Width and Height.
			state.Maximized = form.WindowState == FormWindowState.Maximized;
			if (form.WindowState == FormWindowState.Normal)
			{
				state.Width = form.Width;
				state.Height = form.Height;
			}
		}

		public static bool CanUseHandle(Form form)
		{
			// Reading Handle on a form whose window does not exist yet makes WinForms create it,
			// so this check covers only null and disposed forms.
			return form != null && !form.IsDisposed;
		}

		/// <summary>
		/// Minimize to system tray.
		/// </summary>
		public static void MinimizeToTray(Form form)
		{
			Debug.Assert(form != null);

			// window animation
			if (UseWindowAnimation())
			{
				Win32.RECT fromRect = new Win32.RECT();
				Win32.RECT toRect = new Win32.RECT();
				Win32.GetWindowRect(form.Handle, ref fromRect);
				GetTrayWndRect(ref toRect);
				// The animation runs from the window's rectangle to the tray rectangle, before the
				// form is hidden.
				Win32.DrawAnimatedRects(form.Handle, Win32.IDANI_CAPTION, ref fromRect, ref toRect);
			}
			form.Visible = false;
		}

		/// <summary>
		/// Restore from system tray.
		/// </summary>
		public static void RestoreFromTray(Form form)
		{
			// window animation
			if (UseWindowAnimation())
			{
				Win32.RECT fromRect = new Win32.RECT();
				Win32.GetWindowRect(form.Handle, ref fromRect);
				Win32.RECT toRect = new Win32.RECT();
				GetTrayWndRect(ref toRect);
				// The arguments are swapped relative to MinimizeToTray, so the animation runs from
				// the tray back to the window's rectangle.
				Win32.DrawAnimatedRects(form.Handle, Win32.IDANI_CAPTION, ref toRect, ref fromRect);
			}
			form.Visible = true;
			form.Activate();
			form.BringToFront();
			// The window state is set last, after the form is visible and in front.
			form.WindowState = FormWindowState.Normal;
		}

		private static bool UseWindowAnimation()
		{
			Win32.ANIMATIONINFO animationInfo = new Win32.ANIMATIONINFO();
			// SPI_GETANIMATION needs cbSize filled in before the call.
			animationInfo.cbSize = Marshal.SizeOf(animationInfo);
			Win32.SystemParametersInfo(Win32.SPI_GETANIMATION,
				animationInfo.cbSize, ref animationInfo, 0);
			// A nonzero iMinAnimate means minimize and restore animations are enabled in the
			// system settings.
			return animationInfo.iMinAnimate != 0;
		}

		private static void GetTrayWndRect(ref Win32.RECT lprect)
		{
			int iTrayWidth = 150;
			int iTrayHeight = 30;

			IntPtr hShellTrayWnd = Win32.FindWindow("Shell_TrayWnd", null);
			if (IntPtr.Zero != hShellTrayWnd)
			{
				// The whole taskbar rectangle is the starting value, and FindTrayWindow narrows it
				// for each child it recognises.
				Win32.GetWindowRect(hShellTrayWnd, ref lprect);

				Win32.EnumChildProc lpEnumCallback = new Win32.EnumChildProc(FindTrayWindow);
				Win32.EnumChildWindows(hShellTrayWnd, lpEnumCallback, ref lprect);
			}
			else
			{
				Rectangle appBarRectangle = SystemInformation.WorkingArea;
				lprect.right = appBarRectangle.Right;
				lprect.bottom = appBarRectangle.Bottom;
				// Fallback example: with a working area ending at (1920, 1040), the box is left
				// 1770, top 1010, right 1920, bottom 1040.
				lprect.left = appBarRectangle.Right - iTrayWidth;
				lprect.top = appBarRectangle.Bottom - iTrayHeight;
			}
		}

		/// <summary>
		/// This is the EnumChildWindows callback: returning true continues the enumeration and
		/// returning false stops it.
		/// </summary>
		private static bool FindTrayWindow(IntPtr hwnd, ref Win32.RECT lParam)
		{
			StringBuilder strClassName = new StringBuilder(1000);
			Win32.GetClassName(hwnd, strClassName, 1000);
			if (strClassName.ToString().StartsWith("TrayNotifyWnd"))
			{
				// The notification area's rectangle replaces the running value, and enumeration
				// goes on.
				Win32.GetWindowRect(hwnd, ref lParam);
				return true;
			}
			else if (strClassName.ToString().StartsWith("TrayClockWClass"))
			{
				Win32.RECT rectTest = new Win32.RECT();
				Win32.GetWindowRect(hwnd, ref rectTest);
				// Example: with lParam.bottom at 1040 and the clock's bottom at 1000, 1000 is
				// below 1035, so the top moves down to 1000. Otherwise the right edge moves to the
				// clock's left edge. In both cases enumeration stops.
				if ((rectTest.bottom) < (lParam.bottom - 5))
				{
					lParam.top = rectTest.bottom;
				}
				else
					lParam.right = rectTest.left;
				return false;
			}
			else
				return true;
		}
	}
}
