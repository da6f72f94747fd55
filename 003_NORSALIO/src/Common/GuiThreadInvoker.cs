using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using log4net;

using NORSALIO.Common.Exceptions;




namespace NORSALIO.Common
{
	/// <summary>
	/// Creates and holds dummy <see cref="Form"/> that backs <see cref="ISynchronizeInvoke"/>.
	/// </summary>
	public class GuiThreadInvoker: IGuiThreadInvokerInit, ISynchronizeInvoke, IDisposable
	{
		/// <summary>
		/// Writes to a static log only; the instance state is the form and the handle flag.
		/// </summary>
		private static readonly ILog log = LogManager.GetLogger(typeof (GuiThreadInvoker));

		private Form form = null;
		private bool handleCreated = false;

		/// <summary>
		/// Must be called only from gui thread!
		/// </summary>
		public void Init()
		{    
		    // Repeated calls are ignored once the form exists, so the handlers are attached once.
		    if (form == null)
		    {
                form = new Form();
                // The handlers are attached before the handle is read, so handleCreated is already
                // true when Init returns.
                form.HandleCreated += new EventHandler(HandleCreated);
                form.HandleDestroyed += new EventHandler(HandleDestroyed);
                // Assure handler is created
                IntPtr tmp = form.Handle;
		    }
        }
        
        private void HandleCreated(object sender, EventArgs e)
        {
            handleCreated = true;
        }

        private void HandleDestroyed(object sender, EventArgs e)
        {
            handleCreated = false;
        }

        private Object DoInvoke(Delegate method, object[] parameters, bool synchronious)
		{
		    // Calls fail fast until Init has created the handle, and again after it is destroyed.
		    if ( !handleCreated )
		    {
                throw new InvokeUnavailableException();
		    }
		    
		    try
		    {
		        if (synchronious)
		        {
    		        if (form.InvokeRequired)
    		        {
    		            // Off the GUI thread the call is queued and this thread blocks until it
    		            // finishes. The GUI thread must not be waiting on this thread, or both
    		            // stop.
    		            IAsyncResult asyncResult = form.BeginInvoke(method, parameters);
                                    // To make sure we get all data changed in the gui thread
                                    Thread.MemoryBarrier();
    		            if (!asyncResult.IsCompleted)
    		            {
    		                asyncResult.AsyncWaitHandle.WaitOne();
    		            }
    		            try
    		            {
    		                return form.EndInvoke(asyncResult);
                        }
                        catch (NullReferenceException nre)
                        {
                            // EndInvoke failures of these two kinds are logged and turned into a
                            // null result instead of reaching the caller.
                            log.Debug("Suppressing NullPointerException!", nre);
                            return null; 
                        }
                        catch (ObjectDisposedException ode)
                        {
                            log.Debug("Suppressing ObjectDisposedException!", ode);
                            return null;
                        }
    		            
    		        }
			
    			    // Already on the GUI thread: run the delegate directly, since queueing and
    			    // then waiting would never finish.
    			    return method.DynamicInvoke(parameters);
    			}
    			else
    			{
    			    // The asynchronous path returns the IAsyncResult, which BeginInvoke casts
    			    // back.
    			    return form.BeginInvoke(method, parameters);
    			}
			}
			catch (System.Reflection.TargetInvocationException tie)
			{
			    log.Debug("Error invoking method in gui thread", tie);
			    // Nested TargetInvocationExceptions are unwrapped so the caller sees the innermost
			    // real exception.
			    while (tie.InnerException is System.Reflection.TargetInvocationException)
                    tie = (System.Reflection.TargetInvocationException)(tie.InnerException);
                // Rethrowing the inner exception this way loses its original stack trace.
                throw tie.InnerException;
			}
		}
		
		public object Invoke(Delegate method, object[] parameters)
		{
		    System.Diagnostics.Debug.Assert(form != null);
			return DoInvoke(method, parameters, true);
		}

        /// <summary>
        /// When called from another thread executes the method asynchroniously in a new task. If called
        /// from the same thread creates just another nested method call happening at the same thread.
        /// Make sure you're not calling this method while anything locked!
        /// </summary>
		public IAsyncResult BeginInvoke(Delegate method, object[] args)
		{
		    System.Diagnostics.Debug.Assert(form != null);
    		return (IAsyncResult)DoInvoke(method, args, false);
		}

		public object EndInvoke(IAsyncResult result)
		{
		    System.Diagnostics.Debug.Assert(form != null);
		    try
		    {
    		    return form.EndInvoke(result);
    		}
			catch (System.Reflection.TargetInvocationException tie)
			{
                throw tie.InnerException;
			}
		}

		public bool InvokeRequired
		{
			get
			{
				return form.InvokeRequired;
			}
		}

		public void Dispose()
		{
		    // Requires Init to have run; form is null otherwise.
		    form.Dispose();
		}
	}
}
