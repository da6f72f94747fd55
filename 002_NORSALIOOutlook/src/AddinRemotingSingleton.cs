/*
 * Exposes the add-in to other processes through .NET remoting under the service name "Addin". The
 * target add-in and invoker live in static fields set by Startup, so every remoted instance
 * forwards to the same add-in. Each call is marshalled through the invoker with Call.Using. After
 * Shutdown clears the fields, every call throws AddinNotLoadedException.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.Exceptions;
using NORSALIO.Common.Remoting;
using NORSALIO.Common.Utils;
using NORSALIO.WS;

namespace NORSALIO.Outlook
{
	internal class AddinRemotingSingleton : MarshalByRefObject, IAddin
	{
		static IAddin addin;
		static ISynchronizeInvoke invoker;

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

		static private IAddin Addin
		{
			get
			{
				// A null value means Startup has not run or Shutdown has already run.
				if (addin == null) throw new AddinNotLoadedException();
				return addin;
			}
		}

		static public ISynchronizeInvoke Invoker
		{
			get
			{
				if (invoker == null) throw new AddinNotLoadedException();
				return invoker;
			}
		}

		public AddinState State
		{
			// The add-in state is read on the invoker's thread, not on the remoting thread.
			get {return Call.Using(Invoker).Generator<AddinState>(() => Addin.State);}
		}

		public void CreateNewDistribution(IList<IAttachment> attachments, IServerKey server)
		{
			Call.Using(Invoker).Method<IList<IAttachment>, IServerKey>(Addin.CreateNewDistribution, attachments, server);
		}

		// With this redefinition lease never finish, so this is just a hack to avoid this problem
		public override Object InitializeLifetimeService()
		{
			// infinite
			return null; 
		}
	}
}
