/*
 * Two entry points, Call and CallAsync, each taking either a parameterless action or an action
 * plus its single typed argument.
 */
using System;
using NORSALIO.Common.Utils;

namespace NORSALIO.Outlook.Common
{
	public interface ISafeCall
	{
		void Call(NoArgsAction action);

		void Call<ArgType>(Action<ArgType> action, ArgType arg);

		void CallAsync(NoArgsAction action);

		void CallAsync<ArgType>(Action<ArgType> action, ArgType arg);
	}
}
