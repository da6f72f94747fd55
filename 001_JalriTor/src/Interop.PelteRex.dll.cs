/*
 * Declares the managed COM bindings for a control that has a caption, a font, colors, several
 * pictures, alignment and border settings, and mouse and keyboard events. _PelteRex is the dual
 * property interface that callers use to read and write settings. __PelteRex is the dispatch-only
 * source interface through which the control fires events, and each delegate mirrors one of its
 * methods so handlers can be attached. The enums fix the integer values that cross the boundary
 * for the style properties, and no state is held here: every call goes to the COM object behind
 * the imported interfaces.
 */
namespace JalriTor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using stdole;

    /// <summary>
    /// Because this is a dual interface, calls go through vtable slots in declaration order after
    /// the IDispatch methods, so reordering, adding or removing members shifts every later slot.
    /// The Guid must match the registered interface for a cast to it to succeed.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible), Guid("BE5FFBB0-A53D-4FA1-884F-2856F7406718")]
    public interface _PelteRex
    {
        /// <summary>
        /// Each getter and setter pair shares one DispId and is told apart by the invoke kind
        /// (property get or put). Setters take the new value by ref, marshaled in and back out,
        /// matching the type library signatures.
        /// </summary>
        [DispId(1745027084)]
        enBorderStyle get_BorderStyle();
        [DispId(1745027084)]
        void set_BorderStyle([In, Out] ref enBorderStyle p0);
        [DispId(1745027083)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StdPicture get_Picture();
        [DispId(1745027083)]
        void set_Picture([In, Out, MarshalAs(UnmanagedType.Interface)] ref StdPicture p0);
        [DispId(1745027082)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StdPicture get_PictureDown();
        [DispId(1745027082)]
        void set_PictureDown([In, Out, MarshalAs(UnmanagedType.Interface)] ref StdPicture p0);
        [DispId(1745027081)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StdPicture get_PictureDisabled();
        [DispId(1745027081)]
        void set_PictureDisabled([In, Out, MarshalAs(UnmanagedType.Interface)] ref StdPicture p0);
        [DispId(1745027080)]
        enStyle get_Style();
        [DispId(1745027080)]
        void set_Style([In, Out] ref enStyle p0);
        [DispId(1745027079)]
        enArrow get_Arrow();
        [DispId(1745027079)]
        void set_Arrow([In, Out] ref enArrow p0);
        /// <summary>
        /// Negative DispIds are the standard OLE ids, here the Enabled one. Under default COM
        /// interface marshaling the bool travels as a VARIANT_BOOL.
        /// </summary>
        [DispId(-514)]
        bool get_Enabled();
        [DispId(-514)]
        void set_Enabled([In, Out] ref bool p0);
        /// <summary>
        /// OLE_COLOR is carried as a 32-bit unsigned value. ComAliasName only records the type
        /// library alias and does not change marshaling.
        /// </summary>
        [DispId(-503)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_BorderColor();
        [DispId(-503)]
        void set_BorderColor([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        [DispId(1745027078)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_ForeColorOnFocus();
        [DispId(1745027078)]
        void set_ForeColorOnFocus([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        [DispId(1745027077)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_ForeColorOnMouse();
        [DispId(1745027077)]
        void set_ForeColorOnMouse([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        [DispId(1745027076)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_BackColorOnMouse();
        [DispId(1745027076)]
        void set_BackColorOnMouse([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        [DispId(1745027075)]
        enShowFocus get_ShowFocus();
        [DispId(1745027075)]
        void set_ShowFocus([In, Out] ref enShowFocus p0);
        [DispId(1745027074)]
        enAlignment get_Alignment();
        [DispId(1745027074)]
        void set_Alignment([In, Out] ref enAlignment p0);
        [DispId(1745027073)]
        enVAlignment get_VerticalAlignment();
        [DispId(1745027073)]
        void set_VerticalAlignment([In, Out] ref enVAlignment p0);
        [DispId(1745027072)]
        enPressStyle get_PressStyle();
        [DispId(1745027072)]
        void set_PressStyle([In, Out] ref enPressStyle p0);
        /// <summary>
        /// Caption is marshaled as a BSTR in both directions.
        /// </summary>
        [DispId(-518)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Caption();
        [DispId(-518)]
        void set_Caption([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [DispId(-512)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StdFont get_Font();
        [DispId(-512)]
        void set_Font([In, Out, MarshalAs(UnmanagedType.Interface)] ref StdFont p0);
        [DispId(-513)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_ForeColor();
        [DispId(-513)]
        void set_ForeColor([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        [DispId(-501)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_BackColor();
        [DispId(-501)]
        void set_BackColor([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        /// <summary>
        /// -552 is the standard about-box DispId, and the hidden flag keeps it out of property
        /// browsers.
        /// </summary>
        [DispId(-552), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void About();
        /// <summary>
        /// PictureOn and DontMoveContents come after About with the two highest ids, so their
        /// vtable slots follow every other member.
        /// </summary>
        [DispId(1745027085)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StdPicture get_PictureOn();
        [DispId(1745027085)]
        void set_PictureOn([In, Out, MarshalAs(UnmanagedType.Interface)] ref StdPicture p0);
        [DispId(1745027086)]
        bool get_DontMoveContents();
        [DispId(1745027086)]
        void set_DontMoveContents([In, Out] ref bool p0);
    }

    /// <summary>
    /// This event source is bound only through IDispatch, so the control fires events by DispId and
    /// argument list. Member order here does not affect calls, but the DispIds must not change.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("D4B00CDA-F360-4E26-8321-636643177C85")]
    public interface __PelteRex
    {
        [DispId(1), PreserveSig]
        void MouseEnter();
        /// <summary>
        /// Click uses the standard click DispId and is flagged as the default member for user
        /// interfaces.
        /// </summary>
        [PreserveSig, TypeLibFunc(TypeLibFuncFlags.FUiDefault), DispId(-600)]
        void Click();
        [DispId(2), PreserveSig]
        void MouseLeave();
        /// <summary>
        /// Mouse events use the standard OLE ids. Button and Shift arrive as 16-bit values and X
        /// and Y as floats, all by ref, so a handler's changes are marshaled back to the control
        /// that fired the event.
        /// </summary>
        [DispId(-606), PreserveSig]
        void MouseMove([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
        /// <summary>
        /// The single character code is passed by ref, so a handler may overwrite it before
        /// returning.
        /// </summary>
        [PreserveSig, DispId(-603)]
        void KeyPress([In, Out] ref short KeyAscii);
        [PreserveSig, DispId(-602)]
        void KeyDown([In, Out] ref short KeyCode, [In, Out] ref short Shift);
        [DispId(-604), PreserveSig]
        void KeyUp([In, Out] ref short KeyCode, [In, Out] ref short Shift);
        [DispId(-605), PreserveSig]
        void MouseDown([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
        [PreserveSig, DispId(-607)]
        void MouseUp([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
    }

    /// <summary>
    /// These delegates are hidden from COM. Each one copies the parameter list of one __PelteRex
    /// method, so a handler must keep the same ref parameters in the same order.
    /// </summary>
    [ComVisible(false)]
    public delegate void __PelteRex_ClickEventHandler();
    [ComVisible(false)]
    public delegate void __PelteRex_KeyDownEventHandler([In, Out] ref short KeyCode, [In, Out] ref short Shift);
    [ComVisible(false)]
    public delegate void __PelteRex_KeyPressEventHandler([In, Out] ref short KeyAscii);
    [ComVisible(false)]
    public delegate void __PelteRex_KeyUpEventHandler([In, Out] ref short KeyCode, [In, Out] ref short Shift);
    [ComVisible(false)]
    public delegate void __PelteRex_MouseDownEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
    [ComVisible(false)]
    public delegate void __PelteRex_MouseEnterEventHandler();
    [ComVisible(false)]
    public delegate void __PelteRex_MouseLeaveEventHandler();
    [ComVisible(false)]
    public delegate void __PelteRex_MouseMoveEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
    [ComVisible(false)]
    public delegate void __PelteRex_MouseUpEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);

    /// <summary>
    /// Members take implicit values from zero upward, so Left is 0, Center is 1 and Right is 2 as
    /// passed through the Alignment property. The Guid identifies the enum in the type library.
    /// </summary>
    [Guid("C30897A9-75AC-11D2-94E3-000000000000")]
    public enum enAlignment
    {
        Left,
        Center,
        Right
    }

    [Guid("C30897AD-75AC-11D2-94E3-000000000000")]
    public enum enArrow
    {
        None,
        Down,
        Right
    }

    /// <summary>
    /// Values run from 0 to 3, with Thin as 3. An integer outside that range can still be cast to
    /// the enum and passed to set_BorderStyle, because C# enums do no range checking.
    /// </summary>
    [Guid("C30897AF-75AC-11D2-94E3-000000000000")]
    public enum enBorderStyle
    {
        Normal,
        Flat,
        Borderless,
        Thin
    }

    [Guid("C30897AC-75AC-11D2-94E3-000000000000")]
    public enum enPressStyle
    {
        Dark,
        Light
    }

    /// <summary>
    /// RectangleAndCaption is 3, the value after Rectangle (1) and Caption (2).
    /// </summary>
    [Guid("C30897AB-75AC-11D2-94E3-000000000000")]
    public enum enShowFocus
    {
        None,
        Rectangle,
        Caption,
        RectangleAndCaption
    }

    /// <summary>
    /// Standard is 0 and Graphical is 1, the two named values set_Style can send.
    /// </summary>
    [Guid("C30897AE-75AC-11D2-94E3-000000000000")]
    public enum enStyle
    {
        Standard,
        Graphical
    }

    /// <summary>
    /// Top, Middle and Bottom are 0, 1 and 2 in the VerticalAlignment property.
    /// </summary>
    [Guid("C30897AA-75AC-11D2-94E3-000000000000")]
    public enum enVAlignment
    {
        Top,
        Middle,
        Bottom
    }
}
