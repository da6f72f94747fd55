/*
 * Implements ISynchronizeInvoke by running delegates at once on the calling thread. BeginInvoke
 * calls Invoke synchronously and wraps the return value in a result that is already complete.
 * EndInvoke unwraps that value.
 */
using System;
using System.ComponentModel;
using System.Threading;

namespace NORSALIO.Common
{

	public class SimpleInvoker : ISynchronizeInvoke
	{
		public IAsyncResult BeginInvoke(Delegate method, object[] args)
		{
			// An exception from the delegate surfaces here, wrapped by DynamicInvoke in
			// TargetInvocationException, not in EndInvoke.
			return new SimpleInvokerResult { callResult = Invoke(method, args) };
		}
		
		public object EndInvoke(IAsyncResult result)
		{
			// Only results from this class's BeginInvoke can be cast; any other IAsyncResult
			// throws InvalidCastException.
			return ((SimpleInvokerResult)result).callResult;
		}

		public object Invoke(Delegate method, object[] args)
		{
			return method.DynamicInvoke(args);
		}

		public bool InvokeRequired
		{
			// Reports true although nothing is marshalled, so callers that check it always go
			// through Invoke.
			get { return true; }
		}
		
		private class SimpleInvokerResult : IAsyncResult
		{
			public object callResult;
			
			public bool IsCompleted
			{
				get { return true; }
			}
			
			public WaitHandle AsyncWaitHandle
			{
				get { return asyncWaitHandle; }
			}
			
			public object AsyncState
			{
				get { return null; }
			}
			
			public bool CompletedSynchronously
			{
				get { return true; }
			}
			
			/// <summary>
			/// This event is created signalled, since the call has already completed; completion is also
			/// reported through IsCompleted and CompletedSynchronously.
			/// </summary>
			public WaitHandle asyncWaitHandle = new ManualResetEvent(true);
		}
	}
}
