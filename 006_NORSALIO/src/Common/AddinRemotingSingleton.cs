/*
 * Exposes the add-in over .NET Remoting under the service name "Addin". Startup stores the real
 * add-in and a synchronizing invoker in static fields, and every instance reads those fields. Each
 * IAddin call is forwarded to the stored add-in through the invoker, which is intended to run it
 * on the add-in's own thread. After Shutdown, or before Startup, the accessors throw
 * AddinNotLoadedException.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using NORSALIO.Common.Exceptions;
using System.Runtime.Remoting;
using NORSALIO.Common.Remoting;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.Common.Distribution;
using log4net;

namespace NORSALIO.Common
{
    public class AddinRemotingSingleton : MarshalByRefObject, IAddin
    {
        private static IAddin addin;
        private static ISynchronizeInvoke invoker;

        public static void Startup(IAddin actual, ISynchronizeInvoke invoke)
        {
            addin = actual;
            invoker = invoke;

            RemotingHelper.RegisterService<AddinRemotingSingleton>("Addin");
        }

        public static void Shutdown()
        {
            addin = null;
            invoker = null;
        }

        private static IAddin Addin
        {
            get
            {
                if (addin == null)
                    throw new AddinNotLoadedException();
                return addin;
            }
        }

        public static ISynchronizeInvoke Invoker
        {
            get
            {
                if (invoker == null)
                    throw new AddinNotLoadedException();
                return invoker;
            }
        }

        #region Interface IAddin Implementation
        public AddinState State
        {
            get
            {
                // Addin is read inside the lambda, so the "not loaded" check runs on the invoker's
                // side.
                return Call.Using(Invoker).Generator( () =>  { return Addin.State; });
            }
        }

        public void CreateNewDistribution(IList<IAttachment> attachments, IServerKey server)
        {
            // Here Addin is read on the calling thread when the method group is built, so a
            // missing add-in throws before anything is invoked.
            Call.Using(Invoker).Method<IList<IAttachment>, IServerKey>(Addin.CreateNewDistribution, attachments, server);
        }
        #endregion

        #region Helper for receive remote message
        public override object InitializeLifetimeService()
        {
            // A null lease means an infinite remoting lifetime, so the object is not disconnected
            // while idle.
            return null;
        }
        #endregion
    }
}
