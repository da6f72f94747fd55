/*
 * Connects .NET delegates to a COM object's outgoing event interface through the connection-point
 * protocol. The constructor stores the COM object as a connection-point container. The first add_
 * call runs Init, which looks up the connection point for one event interface and creates the list
 * of sink helpers. Each add_ method advises a new sink helper that carries only that one delegate,
 * and keeps it together with its cookie. Each remove_ method finds the first helper holding an
 * equal delegate, unadvises it, and releases the connection point when it was the last helper.
 * Every add and remove call locks on the instance, so only one thread at a time changes the shared
 * fields.
 */
namespace JalriTor
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class __PelteRex_EventProvider : JalriTor.__PelteRex_Event, IDisposable
    {
        //Variables
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sink helpers that are currently advised, in the order they were added. It is null before
        /// the first add and again after the last helper is removed, and the remove_ methods use
        /// that null to mean nothing is registered.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point found by Init. Null means it was never set up or has been released, and
        /// each add_ method tests this to decide whether to call Init first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        //Methods
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pPoint = null;
            // These 16 bytes form the interface ID of the event interface whose connection point
            // is requested from the container.
            System.Guid __identifier = new System.Guid(new byte[] {218,12,176,212,96,243,38,78,131,33,99,102,67,23,124,133});

            // If the container does not offer this interface, the failed call throws before
            // m_ConnectionPoint is assigned. The field stays null, so the next add_ call runs Init
            // again.
            m_ConnectionPointContainer.FindConnectionPoint(ref __identifier, out pPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) pPoint;
            // Init is reached only on first use or after teardown has set the list to null, so it
            // always starts with an empty list.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// Add_KeyPress
        public void add_KeyPress(__PelteRex_KeyPressEventHandler handler)
        {
            // Locking on the instance serialises every add and remove. Because of this, Init runs
            // once per connection lifetime, and the list and the connection point are never
            // changed by two threads at the same time.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Lazy set-up. No COM call is made on the container until the first handler of any
                // event kind is added.
                if (m_ConnectionPoint == null)
                    Init();
                // Each handler gets its own sink helper and its own Advise call, so three handlers
                // mean three separate advise connections on the same connection point.
                __PelteRex_SinkHelper sinkHelper = new __PelteRex_SinkHelper();
                int nCookie = 0;
                // Advise registers the helper with the COM source and hands back the cookie needed
                // to undo it. If Advise throws, the helper is never put in the list, and the
                // finally block still releases the lock.
                m_ConnectionPoint.Advise(sinkHelper, out nCookie);
                sinkHelper.m_dwCookie = nCookie;
                // Only the KeyPress slot is filled, so this helper carries no delegate for the
                // other events.
                sinkHelper.m_KeyPressDelegate = handler;

                // Adding the same handler twice creates two helpers. Each remove_KeyPress call
                // takes away only one of them.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                // Exit sits in finally so that an exception from Init or Advise cannot leave the
                // instance locked.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// Remove_KeyPress
        public void remove_KeyPress(__PelteRex_KeyPressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list means nothing is advised, either because nothing was added yet or
                // because everything was removed. In that case removal does nothing, and the
                // connection point is not touched.
                if (m_aEventSinkHelpers != null)
                {
                    // The count is read before RemoveAt shortens the list. The loop breaks right
                    // after a removal, so this old bound is never used to index the shorter list.
                    int nHelpers = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < nHelpers; i++)
                    {
                        __PelteRex_SinkHelper sinkHelper = (__PelteRex_SinkHelper) m_aEventSinkHelpers[i];
                        // Delegate equality compares target and method, so a new delegate made
                        // from the same method and object matches. The null check skips helpers
                        // that were created for other event kinds.
                        if (sinkHelper.m_KeyPressDelegate != null && sinkHelper.m_KeyPressDelegate.Equals(handler))
                        {
                            // The helper leaves the list before Unadvise is called. If Unadvise
                            // throws, the helper is already gone from the list, and the lock is
                            // still released by finally.
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The stored cookie identifies exactly this helper's advise
                            // connection, leaving other helpers on the same connection point in
                            // place.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            // nHelpers is the count before removal, so 1 means the list is now
                            // empty. Example: with two handlers added, the first removal sees 2
                            // and keeps the connection point; the second sees 1 and releases it.
                            if (nHelpers <= 1)
                            {
                                // Releasing the connection point and nulling both fields puts the
                                // provider back in its starting state, so a later add_ call runs
                                // Init and finds the connection point again.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            // Only the first matching helper is removed per call. A handler that
                            // matches no helper leaves the loop without any effect.
                            break;
                        }
                    }
                }
            }

            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// KeyDown
        public void add_KeyDown(__PelteRex_KeyDownEventHandler handler)
        {
            // Same instance lock as every other add and remove, so KeyDown registrations cannot
            // interleave with changes made for other events.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Any event kind can trigger Init, because all event kinds share one connection
                // point and one helper list.
                if (m_ConnectionPoint == null)
                    Init();
                __PelteRex_SinkHelper sinkHelper = new __PelteRex_SinkHelper();
                int nCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out nCookie);
                sinkHelper.m_dwCookie = nCookie;
                // The cookie is stored before the delegate, and both are set before the helper
                // joins the list. Any helper found in the list therefore has a valid cookie for
                // Unadvise.
                sinkHelper.m_KeyDownDelegate = handler;

                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// Remove_KeyDown
        public void remove_KeyDown(__PelteRex_KeyDownEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Helpers for different events share the list, so the search below has to skip
                // entries whose KeyDown slot is empty.
                if (m_aEventSinkHelpers != null)
                {
                    int nHelpers = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < nHelpers; i++)
                    {
                        __PelteRex_SinkHelper sinkHelper = (__PelteRex_SinkHelper) m_aEventSinkHelpers[i];
                        if (sinkHelper.m_KeyDownDelegate != null && sinkHelper.m_KeyDownDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            // The teardown test counts helpers of every event kind. The connection
                            // point is released only when the last helper of any kind goes, not
                            // the last KeyDown one.
                            if (nHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }

            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// Add_KeyUp
        public void add_KeyUp(__PelteRex_KeyUpEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                __PelteRex_SinkHelper sinkHelper = new __PelteRex_SinkHelper();
                int nCookie = 0;
                // Advise is called with the helper object itself, which is the sink the COM source
                // calls back.
                m_ConnectionPoint.Advise(sinkHelper, out nCookie);
                sinkHelper.m_dwCookie = nCookie;
                // Only the KeyUp slot is set on this helper.
                sinkHelper.m_KeyUpDelegate = handler;

                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// Remove_KeyUp
        public void remove_KeyUp(__PelteRex_KeyUpEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int nHelpers = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < nHelpers; i++)
                    {
                        __PelteRex_SinkHelper sinkHelper = (__PelteRex_SinkHelper) m_aEventSinkHelpers[i];
                        // Matches on the KeyUp slot only. A delegate that was registered for a
                        // different event is not removed here, even if it is the same object.
                        if (sinkHelper.m_KeyUpDelegate != null && sinkHelper.m_KeyUpDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            // Example: with one KeyUp and one Click helper, removing KeyUp sees
                            // nHelpers of 2 and keeps the connection for Click.
                            if (nHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }

            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// MouseDown
        public void add_MouseDown(__PelteRex_MouseDownEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                __PelteRex_SinkHelper sinkHelper = new __PelteRex_SinkHelper();
                int nCookie = 0;
                // One Advise per registration. Removing the handler later needs this cookie, which
                // is why it is kept on the helper.
                m_ConnectionPoint.Advise(sinkHelper, out nCookie);
                sinkHelper.m_dwCookie = nCookie;
                sinkHelper.m_MouseDownDelegate = handler;

                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// Remove_MouseDown
        public void remove_MouseDown(__PelteRex_MouseDownEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int nHelpers = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < nHelpers; i++)
                    {
                        __PelteRex_SinkHelper sinkHelper = (__PelteRex_SinkHelper) m_aEventSinkHelpers[i];
                        // Removes the earliest MouseDown helper whose delegate equals the
                        // argument. Later duplicates stay advised.
                        if (sinkHelper.m_MouseDownDelegate != null && sinkHelper.m_MouseDownDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            // When this was the last helper in the list, the connection point is
                            // released here as well.
                            if (nHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }

            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// Add_MouseUp
        public void add_MouseUp(__PelteRex_MouseUpEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                __PelteRex_SinkHelper sinkHelper = new __PelteRex_SinkHelper();
                int nCookie = 0;
                // Same registration path as the other add_ methods: lock, lazy Init, Advise, store
                // the cookie and the delegate, append.
                m_ConnectionPoint.Advise(sinkHelper, out nCookie);
                sinkHelper.m_dwCookie = nCookie;
                sinkHelper.m_MouseUpDelegate = handler;

                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// Remove_MouseUp
        public void remove_MouseUp(__PelteRex_MouseUpEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int nHelpers = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < nHelpers; i++)
                    {
                        __PelteRex_SinkHelper sinkHelper = (__PelteRex_SinkHelper) m_aEventSinkHelpers[i];
                        // Checks only the MouseUp slot, so helpers for other events are passed
                        // over.
                        if (sinkHelper.m_MouseUpDelegate != null && sinkHelper.m_MouseUpDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            if (nHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }

            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// MouseMove
        public void add_MouseMove(__PelteRex_MouseMoveEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                __PelteRex_SinkHelper sinkHelper = new __PelteRex_SinkHelper();
                int nCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out nCookie);
                sinkHelper.m_dwCookie = nCookie;
                // This helper forwards only the MouseMove delegate.
                sinkHelper.m_MouseMoveDelegate = handler;

                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// Remove_MouseMove
        public void remove_MouseMove(__PelteRex_MouseMoveEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int nHelpers = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < nHelpers; i++)
                    {
                        __PelteRex_SinkHelper sinkHelper = (__PelteRex_SinkHelper) m_aEventSinkHelpers[i];
                        // A null handler argument never matches, because the Equals call is made
                        // only on a non-null stored delegate and the result for a null argument is
                        // false.
                        if (sinkHelper.m_MouseMoveDelegate != null && sinkHelper.m_MouseMoveDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            if (nHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }

            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The interface's Click event is implemented explicitly by forwarding to add_Click and
        /// remove_Click. Code that subscribes through the interface type therefore gets the same
        /// locking and advise logic.
        /// </summary>
        event __PelteRex_ClickEventHandler __PelteRex_Event.Click { add { add_Click(value); } remove { remove_Click(value); } }

        /// Add_Click
        public void add_Click(__PelteRex_ClickEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                __PelteRex_SinkHelper sinkHelper = new __PelteRex_SinkHelper();
                int nCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out nCookie);
                sinkHelper.m_dwCookie = nCookie;
                // Only the Click slot is filled on this helper.
                sinkHelper.m_ClickDelegate = handler;

                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// Remove_Click
        public void remove_Click(__PelteRex_ClickEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int nHelpers = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < nHelpers; i++)
                    {
                        __PelteRex_SinkHelper sinkHelper = (__PelteRex_SinkHelper) m_aEventSinkHelpers[i];
                        if (sinkHelper.m_ClickDelegate != null && sinkHelper.m_ClickDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            // As in the other remove_ methods, teardown depends on the total
                            // helper count across all events.
                            if (nHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }

            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// MouseEnter
        public void add_MouseEnter(__PelteRex_MouseEnterEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                __PelteRex_SinkHelper sinkHelper = new __PelteRex_SinkHelper();
                int nCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out nCookie);
                sinkHelper.m_dwCookie = nCookie;
                // Only the MouseEnter slot is set, and the helper stays advised until
                // remove_MouseEnter is called with an equal delegate.
                sinkHelper.m_MouseEnterDelegate = handler;

                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// Remove_MouseEnter
        public void remove_MouseEnter(__PelteRex_MouseEnterEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int nHelpers = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < nHelpers; i++)
                    {
                        __PelteRex_SinkHelper sinkHelper = (__PelteRex_SinkHelper) m_aEventSinkHelpers[i];
                        // Matches only helpers holding a MouseEnter delegate equal to the
                        // argument.
                        if (sinkHelper.m_MouseEnterDelegate != null && sinkHelper.m_MouseEnterDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            if (nHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }

            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// MouseLeave
        public void add_MouseLeave(__PelteRex_MouseLeaveEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                __PelteRex_SinkHelper sinkHelper = new __PelteRex_SinkHelper();
                int nCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out nCookie);
                sinkHelper.m_dwCookie = nCookie;
                // Only the MouseLeave slot is set on this helper.
                sinkHelper.m_MouseLeaveDelegate = handler;

                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// Remove_MouseLeave
        public void remove_MouseLeave(__PelteRex_MouseLeaveEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int nHelpers = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < nHelpers; i++)
                    {
                        __PelteRex_SinkHelper sinkHelper = (__PelteRex_SinkHelper) m_aEventSinkHelpers[i];
                        if (sinkHelper.m_MouseLeaveDelegate != null && sinkHelper.m_MouseLeaveDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            // Releasing the connection point here returns the provider to its
                            // initial state, so a later add_ call runs Init again.
                            if (nHelpers <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }

            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// Constructor
        public __PelteRex_EventProvider(object ConnectionPointContainer_object)
        {
            // The cast makes the constructor throw InvalidCastException when the object is not a
            // connection-point container. Nothing else is queried until the first add_ call.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) ConnectionPointContainer_object;
        }
    
        public void Dispose()
        {
            // C# does not allow a direct call to Finalize, so Finalize is invoked through
            // reflection on this instance.
            typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            // Called after the explicit Finalize so that the garbage collector does not finalize
            // this object a second time.
            GC.SuppressFinalize(this);
        }
    }
}
