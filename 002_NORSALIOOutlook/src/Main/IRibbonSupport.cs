/*
 * Ribbon callbacks: custom UI per ribbon id, button images, load notification, custom and standard
 * button clicks, a pressed-state action, and visibility and enablement queries; the fixed Guid
 * identifies it for COM.
 */
using System;
using System.Runtime.InteropServices;

namespace NORSALIO.Outlook.Main
{
	[Guid("C99DBF7D-A1E6-4158-88AE-FCA88AFEF290")]
	public interface IRibbonSupport
	{
		string GetCustomUI(string ribbonID);
		stdole.IPictureDisp GetImageForButton(string imageName);
		void OnLoadRibbon(Office2007.IRibbonUI ui);
		void THRUButtonClick(Office2007.IRibbonControl control);
		/// <summary>
		/// cancelDefault is by ref, so the handler's value reaches the caller.
		/// </summary>
		void StandardButtonClick(Office2007.IRibbonControl control, ref bool cancelDefault);
        void StandardAction(Office2007.IRibbonControl control, bool pressed);
		bool GetVisible(Office2007.IRibbonControl control);
		bool GetEnabled(Office2007.IRibbonControl control);
	}
}
