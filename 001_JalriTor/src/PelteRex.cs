namespace JalriTor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the button: the default interface together with its event source, so
    /// that callers can declare the control by this name and create it through PelteRexClass.
    /// </summary>
    [ComImport, Guid("BE5FFBB0-A53D-4FA1-884F-2856F7406718"), CoClass(typeof(PelteRexClass))]
    public interface PelteRex : _PelteRex, __PelteRex_Event
    {
    }

    /// <summary>
    /// Managed view of the __PelteRex event source; __PelteRex_EventProvider connects each
    /// handler to the control's connection point through its add_ and remove_ methods.
    /// </summary>
    [ComVisible(false), ComEventInterface(typeof(__PelteRex), typeof(__PelteRex_EventProvider))]
    public interface __PelteRex_Event
    {
        event __PelteRex_ClickEventHandler Click;
    }
}
