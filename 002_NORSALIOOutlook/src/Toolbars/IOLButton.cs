using System.Drawing;
using Microsoft.Office.Core;
using NORSALIO.Common.Utils;

namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// Represents button implementation wrapper.
	/// </summary>
	public interface IOLButton : IOLControl, NORSALIO.Common.GUI.IActionControl
	{
		/// <summary>
		/// Determines graphical state of button.
		/// </summary>
		MsoButtonState State { get; set; }

		/// <summary>
		/// Sets button state to be pressed or not.
		/// </summary>
		bool SwitchState { get; set; }

		/// <summary>
		/// Determines button Enabled state.
		/// </summary>
		bool Enabled { get; set; }

		/// <summary>
		/// Sets icon to be used for this button.
		/// </summary>
		Image Icon { set; }

		/// <summary>
		/// Sets bitmap mask to be used to make icon transparent.
		/// </summary>
		Image Mask { set; }

		/// <summary>
		/// Determines whether to capture click event on the button.
		/// </summary>
		bool CaptureOnClick { get; set; }

		/// <summary>
		/// Determines behavior of button when it is freed from its parent toolbar.
		/// </summary>
		/// <see cref="NORSALIO.Outlook.Toolbars.OnFree"/>
		/// <remarks>
		/// By default OnFree action mode is not applied as Sender's Outlook appearance 
		/// settings may contain these buttons as venodor buttons. In this case their should 
		/// not be any OnFree actions invoked as it may affect user experience. 
		/// 
		/// OnFree action mode should be applied only on toolbars created entirely by NORSALIO plugin.
		/// </remarks>
		OnFree OnFree { get; set; }

		/// <summary>
		/// Occurs when the user clicks a CommandBarButton, CommandBarComboBox, or custom command bar control. 
		/// This event receives the object for the control that was clicked and a true or false indicating 
		/// whether the event was canceled in the user interface. This event is not generated for built-in buttons, comboboxes and popup controls.
		/// </summary>
		/// <remarks>
		/// It is not applicable for Office-based built-ins.
		/// </remarks> 
		event NoArgsAction OnClick;
	}
}
