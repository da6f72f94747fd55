/*
 * Declares the managed side of an externally registered COM control: a set of appearance and
 * behaviour properties, an About call and a Click event. Each property is a get_/set_ method pair
 * sharing one DispId. C# callers reach those pairs through the _PelteRex and PelteRex interfaces
 * this class implements. No state lives on the managed side: every read and write crosses to the
 * control, so values are only as current as the control keeps them. Callers can use the properties
 * in any order, since nothing here makes one depend on another.
 */
namespace JalriTor;

/// <summary>
/// COM coclass wrapper: every member is an extern InternalCall, so calls are routed by the runtime
/// to the registered control through these DispIds; the type cannot run unless the control is
/// registered on the machine. ComSourceInterfaces names __PelteRex as the event source, with the
/// double null terminating the list; changing that string breaks event sink hookup.
/// </summary>
[System.Runtime.InteropServices.TypeLibType((System.Int16)(32))]
[System.Runtime.InteropServices.Guid("C30897A8-75AC-11D2-94E3-000000000000")]
[System.Runtime.InteropServices.ComSourceInterfaces("JalriTor.__PelteRex\0\0")]
[System.Runtime.InteropServices.ClassInterface((System.Int16)(0))]
[System.Runtime.InteropServices.ComImport]
public class PelteRexClass : _PelteRex, PelteRex, __PelteRex_Event
{
    /// <summary>
    /// BorderStyle's getter and setter share DispId 1745027084, and that shared id is what
    /// IDispatch uses to treat the pair as one property. Changing the id on only one of the two
    /// would split it into two unrelated members. SpecialName marks the method as a property
    /// accessor rather than an ordinary method.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1745027084)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern enBorderStyle get_BorderStyle();
    /// <summary>
    /// Every setter in this class takes its value by ref with In and Out. A C# caller must
    /// therefore pass an assignable variable, not a literal or property expression. The marshaler
    /// copies the value back into that variable after the call returns.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1745027084)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_BorderStyle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref enBorderStyle p0);
    /// <summary>
    /// Picture values cross as COM interface references, as the MarshalAs Interface attribute
    /// requires. The caller receives a reference to an object the control hands out, not a value
    /// snapshot.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1745027083)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern stdole.StdPicture get_Picture();
    /// <summary>
    /// Because the picture parameter is ref, the caller's variable holds whatever interface pointer
    /// the marshaler writes back on return.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1745027083)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_Picture([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref stdole.StdPicture p0);
    [System.Runtime.InteropServices.DispId(1745027082)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern stdole.StdPicture get_PictureDown();
    /// <summary>
    /// PictureDown follows the same interface-reference and by-ref rules as Picture. Its DispId,
    /// 1745027082, is one below Picture's 1745027083.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1745027082)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_PictureDown([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref stdole.StdPicture p0);
    /// <summary>
    /// Custom properties take consecutive DispIds, counting down from BorderStyle at 1745027084 to
    /// PressStyle at 1745027072. PictureOn at 1745027085 and DontMoveContents at 1745027086
    /// continue the run upward. A new member needs an id outside 1745027072 to 1745027086.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1745027081)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern stdole.StdPicture get_PictureDisabled();
    [System.Runtime.InteropServices.DispId(1745027081)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_PictureDisabled([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref stdole.StdPicture p0);
    /// <summary>
    /// Style is typed as the enStyle enum, so only values declared in that enum are meaningful from
    /// C#, even though any integer can be cast to it.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1745027080)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern enStyle get_Style();
    [System.Runtime.InteropServices.DispId(1745027080)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_Style([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref enStyle p0);
    /// <summary>
    /// Arrow uses its own enum type, enArrow, and its getter and setter share DispId 1745027079.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1745027079)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern enArrow get_Arrow();
    [System.Runtime.InteropServices.DispId(1745027079)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_Arrow([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref enArrow p0);
    /// <summary>
    /// Negative DispIds fall in the range OLE reserves for standard properties. Enabled,
    /// BorderColor, Caption, Font, ForeColor, BackColor and About use them instead of the custom
    /// 1745027xxx run. Bool here crosses as COM interop's default Boolean marshaling, not as a
    /// 32-bit integer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-514)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern bool get_Enabled();
    /// <summary>
    /// Passing Enabled by ref means the local bool is overwritten with the marshaled-back value
    /// once the call completes.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-514)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_Enabled([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool p0);
    /// <summary>
    /// Colour properties are typed uint with the ComAliasName stdole.OLE_COLOR. The alias keeps the
    /// type library's colour meaning while C# sees a plain 32-bit unsigned value, so no
    /// System.Drawing.Color conversion happens here.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-503)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
    public virtual extern uint get_BorderColor();
    /// <summary>
    /// Colour setters take uint by ref, so a colour held in a variable may be updated in place by
    /// the marshaled-back value.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-503)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_BorderColor([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] ref uint p0);
    /// <summary>
    /// ForeColorOnFocus, ForeColorOnMouse and BackColorOnMouse are custom colour properties. They
    /// keep the OLE_COLOR alias but use DispIds from the custom run rather than the standard
    /// negative range.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1745027078)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
    public virtual extern uint get_ForeColorOnFocus();
    [System.Runtime.InteropServices.DispId(1745027078)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_ForeColorOnFocus([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] ref uint p0);
    [System.Runtime.InteropServices.DispId(1745027077)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
    public virtual extern uint get_ForeColorOnMouse();
    [System.Runtime.InteropServices.DispId(1745027077)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_ForeColorOnMouse([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] ref uint p0);
    /// <summary>
    /// BackColorOnMouse, at DispId 1745027076, is the only custom background colour property,
    /// alongside the standard BackColor.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1745027076)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
    public virtual extern uint get_BackColorOnMouse();
    [System.Runtime.InteropServices.DispId(1745027076)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_BackColorOnMouse([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] ref uint p0);
    /// <summary>
    /// ShowFocus, Alignment, VerticalAlignment and PressStyle each use their own enum types, so
    /// each value is checked against a different enum declaration.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1745027075)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern enShowFocus get_ShowFocus();
    [System.Runtime.InteropServices.DispId(1745027075)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_ShowFocus([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref enShowFocus p0);
    [System.Runtime.InteropServices.DispId(1745027074)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern enAlignment get_Alignment();
    [System.Runtime.InteropServices.DispId(1745027074)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_Alignment([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref enAlignment p0);
    /// <summary>
    /// VerticalAlignment takes enVAlignment, a separate type from enAlignment, so a horizontal
    /// alignment value cannot be assigned here without an explicit cast.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1745027073)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern enVAlignment get_VerticalAlignment();
    [System.Runtime.InteropServices.DispId(1745027073)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_VerticalAlignment([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref enVAlignment p0);
    /// <summary>
    /// PressStyle holds the lowest custom DispId, 1745027072, the bottom of the consecutive run.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1745027072)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern enPressStyle get_PressStyle();
    [System.Runtime.InteropServices.DispId(1745027072)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_PressStyle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref enPressStyle p0);
    /// <summary>
    /// Caption crosses as a BSTR, as the MarshalAs BStr attribute states on both the return value
    /// and the setter parameter.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-518)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    public virtual extern string get_Caption();
    /// <summary>
    /// The caption string is passed by ref, so after the call the caller's variable refers to the
    /// string the marshaler built from the returned BSTR.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-518)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_Caption([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);
    /// <summary>
    /// Font is a stdole.StdFont interface reference, so changes made through the returned object
    /// act on the font object the control handed out.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-512)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern stdole.StdFont get_Font();
    [System.Runtime.InteropServices.DispId(-512)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_Font([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref stdole.StdFont p0);
    /// <summary>
    /// ForeColor and BackColor use standard negative DispIds, so they sit outside the custom
    /// 1745027xxx sequence.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-513)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
    public virtual extern uint get_ForeColor();
    [System.Runtime.InteropServices.DispId(-513)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_ForeColor([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] ref uint p0);
    [System.Runtime.InteropServices.DispId(-501)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
    public virtual extern uint get_BackColor();
    [System.Runtime.InteropServices.DispId(-501)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_BackColor([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] ref uint p0);
    /// <summary>
    /// About is a plain method, not an accessor: it carries no SpecialName. Its TypeLibFunc flag is
    /// copied from the type library and should stay as declared.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-552)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.TypeLibFunc((System.Int16)(64))]
    public virtual extern void About();
    /// <summary>
    /// PictureOn, at 1745027085, is the first of two properties whose DispIds sit above
    /// BorderStyle's 1745027084. It follows the same interface-reference and by-ref rules as the
    /// other pictures.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1745027085)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern stdole.StdPicture get_PictureOn();
    [System.Runtime.InteropServices.DispId(1745027085)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_PictureOn([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref stdole.StdPicture p0);
    /// <summary>
    /// DontMoveContents is a bool property at DispId 1745027086, the highest id in the class.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1745027086)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern bool get_DontMoveContents();
    /// <summary>
    /// The bool is passed by ref like every other setter here, so a literal true or false cannot be
    /// passed directly from C#.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1745027086)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
    public virtual extern void set_DontMoveContents([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool p0);
    /// <summary>
    /// Click comes from __PelteRex_Event. Adding or removing a handler goes through the event
    /// source named in ComSourceInterfaces, which connects the sink to the control. The handler
    /// type __PelteRex_ClickEventHandler fixes the signature every subscriber must match.
    /// </summary>
    public virtual extern event __PelteRex_ClickEventHandler Click;
}
