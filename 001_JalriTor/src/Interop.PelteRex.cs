/*
 * Exposes a COM interface for a control so managed code can read its window handle, get and set
 * its appearance, layout and behavior settings, and open its About box. Every call goes to the
 * vtable slot given by the member's position in this declaration. Each setter passes its value by
 * reference, so the native side can change it. Colors and enums pass as plain values, while
 * pictures and fonts pass as stdole interface pointers.
 */
namespace JalriTor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComImport means the runtime supplies no implementation, and calls go to a native object that
    /// implements this GUID. TypeLibType 0x10 is TypeLibTypeFlags.FHidden. With no InterfaceType
    /// attribute the interface is treated as dual, so inserting, removing or reordering members
    /// shifts every later slot and calls the wrong native method.
    /// </summary>
    [ComImport, TypeLibType(((short) 0x10)), Guid("C30897A7-75AC-11D2-94E3-000000000000")]
    public interface PelteRex___v0
    {
        /// <summary>
        /// -515 is the standard DISPID_HWND, and this is the only member declared as a C# property,
        /// read-only, in the first slot.
        /// </summary>
        [DispId(-515)]
        int hwnd { [MethodImpl(MethodImplOptions.InternalCall), DispId(-515)] get; }
        /// <summary>
        /// The getter and setter share one DispId, so late-bound callers see one BorderStyle
        /// property. Each SpecialName accessor still keeps its own vtable slot.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000C)]
        JalriTor.enBorderStyle get_BorderStyle();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000C), SpecialName]
        void set_BorderStyle([In, Out] ref JalriTor.enBorderStyle p0);
        /// <summary>
        /// Pictures cross as COM interface pointers, so the getter returns a wrapper over the
        /// native picture object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000B)]
        stdole.StdPicture get_Picture();
        [SpecialName, DispId(0x6803000B), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Picture([MarshalAs(UnmanagedType.Interface), In, Out] ref stdole.StdPicture p0);
        [return: MarshalAs(UnmanagedType.Interface)]
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000A)]
        stdole.StdPicture get_PictureDown();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000A), SpecialName]
        void set_PictureDown([MarshalAs(UnmanagedType.Interface), In, Out] ref stdole.StdPicture p0);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x68030009)]
        stdole.StdPicture get_PictureDisabled();
        [DispId(0x68030009), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void set_PictureDisabled([MarshalAs(UnmanagedType.Interface), In, Out] ref stdole.StdPicture p0);
        [DispId(0x68030008), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        JalriTor.enStyle get_Style();
        [DispId(0x68030008), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void set_Style([In, Out] ref JalriTor.enStyle p0);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030007)]
        JalriTor.enArrow get_Arrow();
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030007)]
        void set_Arrow([In, Out] ref JalriTor.enArrow p0);
        /// <summary>
        /// -514 is the standard DISPID_ENABLED. In COM interface methods, bool marshals as
        /// VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-514), SpecialName]
        bool get_Enabled();
        [DispId(-514), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        void set_Enabled([In, Out] ref bool p0);
        /// <summary>
        /// OLE_COLOR is carried as a raw 32-bit unsigned value. ComAliasName only records the alias
        /// and converts nothing, so callers pack and unpack colors themselves.
        /// </summary>
        [return: ComAliasName("stdole.OLE_COLOR")]
        [SpecialName, DispId(-503), MethodImpl(MethodImplOptions.InternalCall)]
        uint get_BorderColor();
        [DispId(-503), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void set_BorderColor([ComAliasName("stdole.OLE_COLOR"), In, Out] ref uint p0);
        [return: ComAliasName("stdole.OLE_COLOR")]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030006), SpecialName]
        uint get_ForeColorOnFocus();
        [SpecialName, DispId(0x68030006), MethodImpl(MethodImplOptions.InternalCall)]
        void set_ForeColorOnFocus([ComAliasName("stdole.OLE_COLOR"), In, Out] ref uint p0);
        [return: ComAliasName("stdole.OLE_COLOR")]
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030005)]
        uint get_ForeColorOnMouse();
        [SpecialName, DispId(0x68030005), MethodImpl(MethodImplOptions.InternalCall)]
        void set_ForeColorOnMouse([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        [return: ComAliasName("stdole.OLE_COLOR")]
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030004)]
        uint get_BackColorOnMouse();
        [DispId(0x68030004), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        void set_BackColorOnMouse([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        [SpecialName, DispId(0x68030003), MethodImpl(MethodImplOptions.InternalCall)]
        JalriTor.enShowFocus get_ShowFocus();
        [DispId(0x68030003), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        void set_ShowFocus([In, Out] ref JalriTor.enShowFocus p0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002), SpecialName]
        JalriTor.enAlignment get_Alignment();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002), SpecialName]
        void set_Alignment([In, Out] ref JalriTor.enAlignment p0);
        [SpecialName, DispId(0x68030001), MethodImpl(MethodImplOptions.InternalCall)]
        JalriTor.enVAlignment get_VerticalAlignment();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x68030001)]
        void set_VerticalAlignment([In, Out] ref JalriTor.enVAlignment p0);
        [DispId(0x68030000), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        JalriTor.enPressStyle get_PressStyle();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x68030000)]
        void set_PressStyle([In, Out] ref JalriTor.enPressStyle p0);
        /// <summary>
        /// The caption crosses as a BSTR that the marshaler allocates and frees, so callers handle
        /// only managed strings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [SpecialName, DispId(-518), MethodImpl(MethodImplOptions.InternalCall)]
        string get_Caption();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-518), SpecialName]
        void set_Caption([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(-512), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        stdole.StdFont get_Font();
        [DispId(-512), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void set_Font([In, Out, MarshalAs(UnmanagedType.Interface)] ref stdole.StdFont p0);
        [return: ComAliasName("stdole.OLE_COLOR")]
        [DispId(-513), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        uint get_ForeColor();
        [DispId(-513), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void set_ForeColor([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        [return: ComAliasName("stdole.OLE_COLOR")]
        [SpecialName, DispId(-501), MethodImpl(MethodImplOptions.InternalCall)]
        uint get_BackColor();
        [DispId(-501), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        void set_BackColor([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        /// <summary>
        /// -552 is the standard DISPID_ABOUTBOX, and TypeLibFunc 0x40 is FHidden. Because it is a
        /// plain method rather than an accessor, it has no SpecialName.
        /// </summary>
        [DispId(-552), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(((short) 0x40))]
        void About();
        /// <summary>
        /// PictureOn and DontMoveContents come after About in the vtable, even though their DispIds
        /// continue the property range.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000D), SpecialName]
        stdole.StdPicture get_PictureOn();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x6803000D)]
        void set_PictureOn([In, MarshalAs(UnmanagedType.Interface), Out] ref stdole.StdPicture p0);
        /// <summary>
        /// This uses the same by-reference VARIANT_BOOL exchange as Enabled, but under a custom
        /// DispId.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000E)]
        bool get_DontMoveContents();
        [DispId(0x6803000E), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void set_DontMoveContents([In, Out] ref bool p0);
    }
}
