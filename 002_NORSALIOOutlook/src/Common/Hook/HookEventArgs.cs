/*
 * Event data carrying a hook code and its wParam and lParam values, set once in the constructor
 * and exposed read-only.
 */
using System;
using log4net;
using System.Windows.Forms;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.Common.Hook
{
	public class HookEventArgs : EventArgs
	{
		private int hookCode;
		private IntPtr wParam;
		private IntPtr lParam;

		public HookEventArgs(int hookCode,IntPtr wParam,IntPtr lParam)
		{
			this.hookCode = hookCode;
			this.wParam = wParam;
			this.lParam = lParam;
		}

		public int HookCode
		{
			get{return hookCode;}
		}

		public IntPtr WParam
		{
			get{return wParam;}
		}

		public IntPtr LParam
		{
			get{return lParam;}
		}
	}
}
