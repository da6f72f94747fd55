/*
 * Runs callbacks so that any exception they throw is shown to the user through IUserMessage
 * instead of propagating. The synchronous Call overloads do the catching. The CallAsync overloads
 * send the matching Call through the ISynchronizeInvoke target, so errors in deferred work are
 * reported the same way.
 */
using NORSALIO.Common;
using NORSALIO.Common.Exceptions;
using NORSALIO.Common.Utils;

namespace NORSALIO.Outlook.Common
{
    public class Safe : ISafeCall
    {
        private NORSALIO.Common.IUserMessage userMessage;
        private System.ComponentModel.ISynchronizeInvoke invoker;

        public Safe(NORSALIO.Common.IUserMessage userMessage, System.ComponentModel.ISynchronizeInvoke invoker)
        {
            this.userMessage = userMessage;
            this.invoker = invoker;
        }

        public void Call(NORSALIO.Common.Utils.NoArgsAction action)
        {
            try
            {
                action();
            }
            catch (System.Exception e)
            {
				// Reported with no description, through ShowError(e).
				HandleException(e);
			}
        }

        public void Call(string message, NORSALIO.Common.Utils.NoArgsAction action)
        {
            try
            {
                action();
            }
            catch (System.Exception e)
            {
                // The caller's message goes along with the exception, through the two-argument
                // ShowError.
                userMessage.ShowError(message, e);
            }
        }

        public void Call<ArgType>(System.Action<ArgType> action, ArgType arg)
        {
            try
            {
                action(arg);
            }
            catch (System.Exception e)
            {
				HandleException(e);
            }
        }

        public void CallAsync(NORSALIO.Common.Utils.NoArgsAction action)
        {
            // The action is handed to the invoker wrapped in the catching Call overload, so
            // exceptions raised there still reach the user message.
            NORSALIO.Common.Utils.Call.Using(invoker).Async<NORSALIO.Common.Utils.NoArgsAction>(Call, action);
        }

        public void CallAsync<ArgType>(System.Action<ArgType> action, ArgType arg)
        {
            // The same arrangement as above, carrying the single argument through to
            // Call<ArgType>.
            NORSALIO.Common.Utils.Call.Using(invoker).Async<System.Action<ArgType>, ArgType>(Call<ArgType>, action, arg);
        }

        private void HandleException(System.Exception e)
        {
			userMessage.ShowError(e);
		}
    }
}
