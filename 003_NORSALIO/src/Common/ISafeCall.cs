/*
 * Runs parameterless or single-argument actions, one overload adding a message, either
 * synchronously through Call or asynchronously through CallAsync.
 */
using System;

namespace NORSALIO.Common
{
	public interface ISafeCall
	{
		void Call(Utils.NoArgsAction action);
		void Call(string message, Utils.NoArgsAction action);
		void Call<ArgType>(Action<ArgType> action, ArgType arg);
		void CallAsync(Utils.NoArgsAction action);
		void CallAsync<ArgType>(Action<ArgType> action, ArgType arg);
	}
}
