// Stand-in for the Outlook host (Microsoft.Office.Core): command bars, their controls and the
// COM add-ins list, with only the members the add-in and the core call. CommandBars.cs holds the
// classes that keep them in memory.
using System.Collections;

namespace Microsoft.Office.Core
{
	public enum MsoButtonState { msoButtonUp = 0, msoButtonDown = -1, msoButtonMixed = 2 }

	public enum MsoButtonStyle
	{
		msoButtonAutomatic = 0, msoButtonIcon = 1, msoButtonCaption = 2, msoButtonIconAndCaption = 3,
		msoButtonIconAndWrapCaption = 7, msoButtonIconAndCaptionBelow = 11, msoButtonWrapCaption = 14
	}

	/// <summary>
	/// Office's MsoControlType has more members than these (msoControlOCXDropdown is one). A number
	/// cast to this enum that matches none of the names listed here stays an unnamed value.
	/// </summary>
	public enum MsoControlType
	{
		msoControlCustom = 0, msoControlButton = 1, msoControlEdit = 2, msoControlDropdown = 3,
		msoControlComboBox = 4, msoControlButtonDropdown = 5, msoControlSplitDropdown = 6,
		msoControlPopup = 10, msoControlGraphicPopup = 11, msoControlButtonPopup = 12
	}

	public enum MsoBarPosition
	{
		msoBarLeft = 0, msoBarTop = 1, msoBarRight = 2, msoBarBottom = 3, msoBarFloating = 4,
		msoBarPopup = 5, msoBarMenuBar = 6
	}

	public enum MsoBarProtection
	{
		msoBarNoProtection = 0, msoBarNoCustomize = 1, msoBarNoResize = 2, msoBarNoMove = 4,
		msoBarNoChangeVisible = 8, msoBarNoChangeDock = 16
	}

	public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

	public interface _CommandBars : IEnumerable
	{
		int Count { get; }
		CommandBar this[object Index] { get; }
		bool DisableCustomize { get; set; }
		CommandBar Add(object Name, object Position, object MenuBar, object Temporary);
		CommandBarControl FindControl(object Type, object Id, object Tag, object Visible);
	}

	public interface CommandBars : _CommandBars { }

	public interface CommandBar
	{
		string Name { get; }
		int Index { get; }
		int InstanceId { get; }
		bool Visible { get; set; }
		bool Enabled { get; set; }
		MsoBarPosition Position { get; set; }
		MsoBarProtection Protection { get; set; }
		CommandBarControls Controls { get; }
		CommandBarControl FindControl(object Type, object Id, object Tag, object Visible, object Recursive);
		void Delete();
	}

	public interface CommandBarControls : IEnumerable
	{
		int Count { get; }
		CommandBarControl this[object Index] { get; }
		CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary);
	}

	public interface CommandBarControl
	{
		int Id { get; }
		int Index { get; }
		MsoControlType Type { get; }
		string Caption { get; set; }
		string Tag { get; set; }
		string TooltipText { get; set; }
		bool Visible { get; set; }
		bool Enabled { get; set; }
		bool BeginGroup { get; set; }
		CommandBar Parent { get; }
		CommandBarControl Copy(object Bar, object Before);
		void Delete(object Temporary);
		void Execute();
	}

	public interface _CommandBarButton : CommandBarControl
	{
		MsoButtonStyle Style { get; set; }
		MsoButtonState State { get; set; }
		stdole.IPictureDisp Picture { get; set; }
		stdole.IPictureDisp Mask { get; set; }
	}

	public interface _CommandBarButtonEvents_Event
	{
		event _CommandBarButtonEvents_ClickEventHandler Click;
	}

	public interface CommandBarButton : _CommandBarButton, _CommandBarButtonEvents_Event { }

	public interface CommandBarPopup : CommandBarControl
	{
		CommandBar CommandBar { get; }
		CommandBarControls Controls { get; }
	}

	public interface COMAddIns : IEnumerable
	{
		int Count { get; }
		COMAddIn Item(ref object Index);
	}

	public interface COMAddIn
	{
		string ProgId { get; }
		string Description { get; set; }
		string Guid { get; }
		bool Connect { get; set; }
		object Object { get; set; }
	}
}
