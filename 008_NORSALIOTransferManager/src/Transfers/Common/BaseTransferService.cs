using System;
using System.Collections.Generic;
using System.ComponentModel;
using NORSALIO.Common.Utils;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Transfers.Common
{
	/// <summary>
	/// Runs one web client transfer for a service and reports it through the ITransferService
	/// events on the invoker's thread; transferred portions go to the rate counter.
	/// </summary>
	public abstract class BaseTransferService : ITransferService
	{
		protected const long _2GB = NORSALIO.Common.TransferConsts.MAX_FILE_FIZE;

		private readonly ITransferRateCounter rateCounter;
		private readonly ITransferParametersObtainer tpObtainer;
		private readonly IServerKey server;
		private readonly ISynchronizeInvoke invoker;
		private readonly IWebClientTransferFactory transferFactory;

		private WebClientTransfer transfer;
		private bool inProgress;
		private long transfered;

		protected BaseTransferService(ITransferRateCounter rateCounter, ITransferParametersObtainer tpObtainer,
			IServerKey server, ISynchronizeInvoke invoker, IWebClientTransferFactory transferFactory)
		{
			this.rateCounter = rateCounter;
			this.tpObtainer = tpObtainer;
			this.server = server;
			this.invoker = invoker;
			this.transferFactory = transferFactory;
		}

		public event NoArgsAction OperationComplete;
		public event Action<Exception> OperationError;
		public event BinaryAction<int, long> OperationProgress;

		public bool InProgress
		{
			get { return inProgress; }
		}

		protected abstract void RunTransfer(WebClientTransfer transfer, ITransferParametersObtainer tpObtainer, IServerKey server, long fileSize);

		protected abstract void CleanOnError();

		public virtual void Start(long fileSize)
		{
			// Progress reports a running total; resetting it makes the first portion count from
			// zero.
			transfered = 0;
			transfer = transferFactory.CreateTransfer();
			transfer.TransferCompleted += OnTransferComplete;
			transfer.TransferError += OnTransferError;
			transfer.TransferProgress += OnTransferProgress;
			inProgress = true;
			rateCounter.StartCounting();
			try
			{
				RunTransfer(transfer, tpObtainer, server, fileSize);
			}
			catch
			{
				// On a throw from RunTransfer the handlers are unhooked and counting stops. The
				// exception goes to the caller, and OperationError is not raised.
				Finish();
				throw;
			}
		}

		public void Stop()
		{
			// No-op when idle. Finish unhooks the handlers, so a stopped transfer raises no more
			// events.
			if (!inProgress) return;
			transfer.Stop();
			Finish();
		}

		protected virtual void OnTransferComplete(Dictionary<string, string> headers)
		{
			// Finish comes first, so a listener of OperationComplete sees InProgress false.
			Finish();
			Raise(delegate { if (OperationComplete != null) OperationComplete(); });
		}

		private void OnTransferError(Exception error)
		{
			Finish();
			CleanOnError();
			Raise(delegate { if (OperationError != null) OperationError(error); });
		}

		private void OnTransferProgress(TransferProgressArg arg)
		{
			// The counter gets the difference between totals: 1000 then 2500 bytes give portions
			// of 1000 and 1500.
			rateCounter.RegisterTransferPortion(arg.Transfered - transfered);
			transfered = arg.Transfered;
			Raise(delegate { if (OperationProgress != null) OperationProgress(arg.Percentage, arg.Transfered); });
		}

		private void Finish()
		{
			// Guarded, so a completion or error after Stop, or a second call, unhooks and stops
			// counting only once.
			if (!inProgress) return;
			inProgress = false;
			transfer.TransferCompleted -= OnTransferComplete;
			transfer.TransferError -= OnTransferError;
			transfer.TransferProgress -= OnTransferProgress;
			rateCounter.StopCounting();
		}

		private void Raise(NoArgsAction action)
		{
			// With no invoker, or already on its thread, the event runs inline. Otherwise Invoke
			// waits until it has run on the invoker's thread.
			if (invoker != null && invoker.InvokeRequired)
				invoker.Invoke(action, new object[0]);
			else
				action();
		}
	}
}
