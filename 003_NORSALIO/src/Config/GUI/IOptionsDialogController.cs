/*
 * Shows the options dialog at a chosen starting page, optionally centred on screen, and raises
 * ValidateExternal with CancelEventArgs for outside validation.
 */
using System;
using System.Runtime.InteropServices;

namespace NORSALIO.Config.GUI
{
	/// <summary>
	/// Exposed to COM as an IUnknown-only interface with a fixed Guid, so COM callers bind through
	/// the vtable rather than IDispatch.
	/// </summary>
	[ComVisible(true),
		Guid("8014118E-6DCD-4a7f-AF21-3F0EBB1028B6"),
		InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOptionsDialogController
	{
		void Show(OptionsPageKind startingPage, bool centerOnScreen);
		event Action<System.ComponentModel.CancelEventArgs> ValidateExternal;
	}
}
