/*
 * Relays COM event calls to managed delegates. Each interface method checks its own public
 * delegate field and calls it with the same arguments when it is set; otherwise the call returns
 * without doing anything. The fields are public, so the code that creates the sink decides which
 * events reach managed handlers by assigning them.
 */
using System.Runtime.InteropServices;

namespace JalriTor
{
    /// <summary>
    /// Event sink handed to the COM connection point for __PelteRex; it turns each event call from
    /// the control into a call on the matching managed delegate. ClassInterfaceType.None exposes
    /// only the __PelteRex interface to COM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __PelteRex_SinkHelper : __PelteRex
    {
        /// <summary>
        /// Every delegate field starts null. A null field makes the matching event a no-op, so
        /// events with no handler are silently dropped.
        /// </summary>
        public __PelteRex_KeyPressEventHandler m_KeyPressDelegate = null;
        public __PelteRex_KeyDownEventHandler m_KeyDownDelegate = null;
        public __PelteRex_KeyUpEventHandler m_KeyUpDelegate = null;
        public __PelteRex_MouseDownEventHandler m_MouseDownDelegate = null;
        public __PelteRex_MouseUpEventHandler m_MouseUpDelegate = null;
        public __PelteRex_MouseMoveEventHandler m_MouseMoveDelegate = null;
        public __PelteRex_ClickEventHandler m_ClickDelegate = null;
        public __PelteRex_MouseEnterEventHandler m_MouseEnterDelegate = null;
        public __PelteRex_MouseLeaveEventHandler m_MouseLeaveDelegate = null;
        public int m_dwCookie = 0;

        /// <summary>
        /// Internal, so only code in this assembly can create a sink. It sets nothing, which leaves
        /// every delegate null and the cookie at zero.
        /// </summary>
        internal __PelteRex_SinkHelper()
        {
        }

        /// <summary>
        /// The argument is passed by ref, so any new value the handler assigns to r is written back
        /// to the calling side.
        /// </summary>
        public void KeyPress(ref short r)
        {
            if (m_KeyPressDelegate != null)
                m_KeyPressDelegate(ref r);
        }

        public void KeyDown(ref short r, ref short s)
        {
            if (m_KeyDownDelegate != null)
                m_KeyDownDelegate(ref r, ref s);
        }

        public void KeyUp(ref short r, ref short s)
        {
            if (m_KeyUpDelegate != null)
                m_KeyUpDelegate(ref r, ref s);
        }

        /// <summary>
        /// All four values pass through by reference. For example, a handler that sets t to 0 makes
        /// the caller see 0.
        /// </summary>
        public void MouseDown(ref short r, ref short s, ref float t, ref float u)
        {
            if (m_MouseDownDelegate != null)
                m_MouseDownDelegate(ref r, ref s, ref t, ref u);
        }

        public void MouseUp(ref short r, ref short s, ref float t, ref float u)
        {
            if (m_MouseUpDelegate != null)
                m_MouseUpDelegate(ref r, ref s, ref t, ref u);
        }

        public void MouseMove(ref short r, ref short s, ref float t, ref float u)
        {
            if (m_MouseMoveDelegate != null)
                m_MouseMoveDelegate(ref r, ref s, ref t, ref u);
        }

        /// <summary>
        /// Click, MouseEnter and MouseLeave carry no arguments, so the handler only learns that the
        /// event happened.
        /// </summary>
        public void Click()
        {
            if (m_ClickDelegate != null)
                m_ClickDelegate();
        }

        public void MouseEnter()
        {
            if (m_MouseEnterDelegate != null)
                m_MouseEnterDelegate();
        }

        public void MouseLeave()
        {
            if (m_MouseLeaveDelegate != null)
                m_MouseLeaveDelegate();
        }
    }
}
