/*
 * Forwards distribution notifications to a remote listener found by name and reports whether
 * delivery worked. When the remote side throws TargetInvocationException, the innermost exception
 * is rethrown. A RemotingException is logged and answered with false. Error notifications are
 * handled differently: they start the listener's process and try once more, and a failure on that
 * second attempt is shown to the user instead of thrown. Updates and other notifications are first
 * reduced to core types by Plain.
 */
using System;
using log4net;
using NORSALIO.Platform;
using System.Runtime.Remoting;
using System.Reflection;
using NORSALIO.Common.Remoting;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution.Queue;

namespace NORSALIO.Distribution.Processing
{
    /// <summary>
    /// Proxy for remote a DistributionListener object. If some notification
    /// can not be successfully delivered at first than it tries to recover
    /// lost connection by starting a new process and trying again. 
    /// </summary>
    public class DistributionListenerProxy : IDistributionListener
    {
        /// <summary>
        /// remoteName is used for the lookup, olStarter is started before a retry, and userMessage
        /// shows remoting errors from that retry.
        /// </summary>
        private string remoteName;
        private IApplicationStarter olStarter;
        private IRemoteObjectLocator locator;
        private IUserMessage userMessage;

        public DistributionListenerProxy(string remoteName, IApplicationStarter olStarter,
            IRemoteObjectLocator locator, IUserMessage userMessage)
        {
            this.remoteName = remoteName;
            this.olStarter = olStarter;
            this.locator = locator;
            this.userMessage = userMessage;
        }
        #region IDistributionListener Members

        public bool DistributionCreated(DistributionCreate create)
        {
            // Passing false means a failed delivery returns false without starting the remote
            // process.
            return
                MakeRemoteCall(false,
                    delegate(IDistributionListener listener)
                    {
                        listener.DistributionCreated(create);
                    });
        }

        public bool DistributionUpdated(DistributionUpdate update)
        {
            return
                MakeRemoteCall(false,
                    delegate(IDistributionListener listener)
                    {
                        // The cast is valid because Plain returns either the same update or a new
                        // DistributionUpdate.
                        listener.DistributionUpdated((DistributionUpdate)Plain(update));
                    });
        }

        public void DistributionError(IDistribution distribution)
        {
            // This is the only notification that passes true, so errors start the remote process
            // and retry; the boolean result is ignored.
            MakeRemoteCall(true,
                    delegate(IDistributionListener listener)
                    {
                        listener.DistributionError(Plain(distribution));
                    });
        }

        public bool DistributionDeleted(IDistribution distribution)
        {
            return
                MakeRemoteCall(false,
                    delegate(IDistributionListener listener)
                    {
                        listener.DistributionDeleted(Plain(distribution));
                    });
        }

        #endregion

        /// <summary>
        /// The remote listener has the core's types only: an update of a program's own kind of
        /// distribution info (a holder subclass) goes as an update of the core info it holds.
        /// </summary>
        private static IDistribution Plain(IDistribution distribution)
        {
            // Only an update whose Info is a DistributionInfoHolder is rebuilt. Any other
            // distribution, including a non-update, is returned unchanged.
            DistributionUpdate update = distribution as DistributionUpdate;
            DistributionInfoHolder holder = update == null ? null : update.Info as DistributionInfoHolder;
            if (holder == null) return distribution;
            // The copy carries the held core info plus the original Error and Status, so the
            // remote side sees the same state with a core-typed info.
            DistributionUpdate plain = new DistributionUpdate(holder.Info);
            plain.Error = update.Error;
            plain.Status = update.Status;
            return plain;
        }

        private bool MakeRemoteCall(bool forceStartOLPlugin, Action<IDistributionListener> action)
        {
            try
            {
                // The inner try unwraps reflection wrappers first; if the innermost exception is a
                // RemotingException, the outer catch below still handles it.
                try
                {
                    action(RemoteListener);
                    return true;
                }
                catch (TargetInvocationException e)
                {
                    HandleTargetInvocationEx(e);
                }
            }
            catch (RemotingException e)
            {
                log.Error("Error notify distribution listener", e);

                if (forceStartOLPlugin)
                {
                    return RetryRemoteCall(action);
                }
            }
            // This point is reached only after a RemotingException without forced start, since
            // HandleTargetInvocationEx always throws.
            return false;
        }

        private bool RetryRemoteCall(Action<IDistributionListener> action)
        {
            try
            {
                try
                {
                    // Starts the process and then calls again. A RemotingException or
                    // AddinNotLoadedException is shown to the user and yields false; other
                    // exceptions propagate.
                    olStarter.Start();
                    action(RemoteListener);
                    return true;
                }
                catch (TargetInvocationException e)
                {
                    HandleTargetInvocationEx(e);
                }
            }
            catch (RemotingException e)
            {
                userMessage.ShowError(e);
            }
            catch (Common.Exceptions.AddinNotLoadedException e)
            {
                Common.Show.Error(e);
            }
            return false;
        }

        private static void HandleTargetInvocationEx(TargetInvocationException e)
        {
            log.Debug("Handling TargetInvocationException", e);

            // Walks down nested TargetInvocationExceptions, for example TIE(TIE(IOException))
            // becomes the IOException, and rethrows the innermost exception so callers can catch
            // its real type.
            Exception inner = e;
            while (inner is TargetInvocationException)
            {
                inner = inner.InnerException;
            }
            throw inner;
        }

        /// <summary>
        /// Looks up the listener by name on every access, so a retry after starting the process
        /// gets a fresh reference.
        /// </summary>
        private IDistributionListener RemoteListener
        {
            get
            {
                return locator.GetObject<IDistributionListener>(remoteName);
            }
        }

        private static readonly ILog log = LogManager.GetLogger(typeof(DistributionListenerProxy));

    }
}
