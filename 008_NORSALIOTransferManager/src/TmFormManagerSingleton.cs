/*
 * Exposes the form manager over remoting. Startup stores the real manager and a synchronizing
 * invoker in static fields and registers this type as a service named "TmFormManager", so any
 * instance the remoting layer creates forwards DisplayTmForm to that manager through the invoker.
 * Shutdown clears both fields.
 */
using System;
using System.ComponentModel;
using NORSALIO.Common.Remoting;
using NORSALIO.Common.Utils;


namespace NORSALIO.TransferManager
{
	public class TmFormManagerSingleton : MarshalByRefObject, ITmFormManager
	{
		/// <summary>
		/// Static, so every instance sees the manager set by Startup rather than holding its own.
		/// </summary>
		static ITmFormManager manager;
		static ISynchronizeInvoke invoker;


		public static void Startup(ITmFormManager formManager, ISynchronizeInvoke invoke)
		{
			manager = formManager;
			invoker = invoke;
			RemotingHelper.RegisterService<TmFormManagerSingleton>("TmFormManager");
		}

		public static void Shutdown()
		{
			manager = null;
			invoker = null;
		}

		public void DisplayTmForm(TmStartupParams args)
		{
			// Before Startup or after Shutdown the invoker is null and the request is dropped
			// without error.
			if (invoker != null) Call.Using(invoker).Method<TmStartupParams>(manager.DisplayTmForm, args);
		}
	}
}
