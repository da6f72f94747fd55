/*
 * Gives managed code a COM interop view of a button-like control, so it can read and write the
 * control's appearance and state through the runtime-supplied wrapper. Each property is exposed as
 * a get_/set_ method pair that shares one DispId, and the setter takes its value by reference;
 * hwnd is the one exception, a read-only C# property. Colors travel as unsigned OLE_COLOR values,
 * text as a BSTR, and pictures and fonts as stdole interface references. No state is kept on the
 * managed side, and every call goes straight to the underlying COM object.
 */
namespace JalriTor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using stdole;
    
    
    /// <summary>
    /// ComImport means the interface has no managed implementation. An instance comes from casting
    /// an existing COM object, and the runtime asks that object for this GUID through
    /// QueryInterface, so the cast fails if the object does not support it. FHidden only hides the
    /// interface from type-library browsers.
    /// </summary>
    [ComImport]
    [Guid("48BB4C49-9429-11D2-951B-000000000000")]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface PelteRex___v1
    {
        /// <summary>
        /// -515 is the stock window-handle DISPID. It is only read, so there is no setter.
        /// </summary>
        [DispId(-515)]
        int hwnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-515)] get; }
        
        /// <summary>
        /// SpecialName marks these methods as accessors, and a getter is paired with its setter
        /// only by sharing a DispId, here 0x6803000c. If you add a property, keep both halves on
        /// the same DispId, or IDispatch callers will treat them as two separate members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x6803000c)]
        enBorderStyle get_BorderStyle();
        
        /// <summary>
        /// The value is passed by reference with In and Out, so callers must supply a variable
        /// rather than a literal, and the object may write a value back into that variable when the
        /// call returns. Every setter in this interface follows this pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x6803000c)]
        void set_BorderStyle([In, Out] ref enBorderStyle p0);
        
        /// <summary>
        /// Pictures are marshalled as interface pointers, so the getter returns a reference to a
        /// stdole picture object, and a null pointer from the control arrives as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x6803000b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StdPicture get_Picture();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x6803000b)]
        void set_Picture([In, Out, MarshalAs(UnmanagedType.Interface)] ref StdPicture p0);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x6803000a)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StdPicture get_PictureDown();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x6803000a)]
        void set_PictureDown([In, Out, MarshalAs(UnmanagedType.Interface)] ref StdPicture p0);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030009)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StdPicture get_PictureDisabled();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030009)]
        void set_PictureDisabled([In, Out, MarshalAs(UnmanagedType.Interface)] ref StdPicture p0);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030008)]
        enStyle get_Style();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030008)]
        void set_Style([In, Out] ref enStyle p0);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030007)]
        enArrow get_Arrow();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030007)]
        void set_Arrow([In, Out] ref enArrow p0);
        
        /// <summary>
        /// Enabled uses the stock DISPID -514 instead of a number from the 0x68030000 block that
        /// the control's own properties use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(-514)]
        bool get_Enabled();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(-514)]
        void set_Enabled([In, Out] ref bool p0);
        
        /// <summary>
        /// OLE_COLOR is carried as a 32-bit unsigned value. ComAliasName only records the type name
        /// in metadata and does not change marshalling, so the value passes through unaltered. -503
        /// is the stock BorderColor DISPID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(-503)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_BorderColor();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(-503)]
        void set_BorderColor([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030006)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_ForeColorOnFocus();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030006)]
        void set_ForeColorOnFocus([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030005)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_ForeColorOnMouse();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030005)]
        void set_ForeColorOnMouse([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030004)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_BackColorOnMouse();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030004)]
        void set_BackColorOnMouse([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030003)]
        enShowFocus get_ShowFocus();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030003)]
        void set_ShowFocus([In, Out] ref enShowFocus p0);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030002)]
        enAlignment get_Alignment();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030002)]
        void set_Alignment([In, Out] ref enAlignment p0);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030001)]
        enVAlignment get_VerticalAlignment();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030001)]
        void set_VerticalAlignment([In, Out] ref enVAlignment p0);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030000)]
        enPressStyle get_PressStyle();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030000)]
        void set_PressStyle([In, Out] ref enPressStyle p0);
        
        /// <summary>
        /// The caption crosses as a BSTR, which the interop layer converts to and from a managed
        /// string, so a null string maps to a null BSTR. -518 is the stock Caption DISPID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(-518)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Caption();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(-518)]
        void set_Caption([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        
        /// <summary>
        /// -512 is the stock Font DISPID, and the font is exchanged as a stdole interface
        /// reference, the same way the pictures are.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(-512)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StdFont get_Font();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(-512)]
        void set_Font([In, Out, MarshalAs(UnmanagedType.Interface)] ref StdFont p0);
        
        /// <summary>
        /// ForeColor (-513) and BackColor (-501) use stock DISPIDs. Their OnFocus and OnMouse
        /// variants above use numbers from the 0x68030000 block instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(-513)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_ForeColor();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(-513)]
        void set_ForeColor([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(-501)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_BackColor();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(-501)]
        void set_BackColor([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        
        /// <summary>
        /// -552 is the stock DISPID for showing an About box. The method takes and returns nothing,
        /// and FHidden keeps it out of type-library listings.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void About();
        
        /// <summary>
        /// PictureOn and DontMoveContents take 0x6803000d and 0x6803000e, just above the block that
        /// runs from 0x6803000c down to 0x68030000. These numbers must match the COM object's own
        /// numbering, because IDispatch calls are dispatched by number, not by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x6803000d)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StdPicture get_PictureOn();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x6803000d)]
        void set_PictureOn([In, Out, MarshalAs(UnmanagedType.Interface)] ref StdPicture p0);
        
        /// <summary>
        /// This flag follows the same pattern as Enabled: a bool getter and a by-reference setter
        /// on one DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x6803000e)]
        bool get_DontMoveContents();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x6803000e)]
        void set_DontMoveContents([In, Out] ref bool p0);
    }
}
