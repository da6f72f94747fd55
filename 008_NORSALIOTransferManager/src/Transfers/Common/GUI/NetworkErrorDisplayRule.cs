/*
 * A status rule for transfers stopped by a network error, named "Disconnect" with an empty stored
 * tooltip. Its tooltip is built on each read from the failed activity text and the current restart
 * option.
 */
using System;
using NORSALIO.TransferManager.Config;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
    public class NetworkErrorDisplayRule : StatusDisplayRule
    {
        private static string MSG = "{0} is interrupted due to a network error. {1}";
        private static string NEXT_ATTEMPT = "{0} is scheduled to restart each <##> seconds in case of network errors.";

        private IRestartOptions restartOptions;
        private string failedActivity;

        public NetworkErrorDisplayRule(IRestartOptions restartOptions, string failedActivity):
                base("Disconnect", "")
        {
            this.restartOptions = restartOptions;
            this.failedActivity = failedActivity;
        }

        /// <summary>
        /// Example: with failedActivity "Upload" and restart off, the result is "Upload is
        /// interrupted due to a network error." The trailing space is removed by Trim. With restart
        /// on, the NEXT_ATTEMPT sentence is appended, and its &lt;##&gt; marker is left as is.
        /// </summary>
        public override string Tooltip
        {
            get
            {
                string nextAttemptMsg = "";
                if (restartOptions.IsNeedToRestart)
                {
                    nextAttemptMsg = string.Format(NEXT_ATTEMPT, failedActivity);
                }

                return string.Format(MSG, failedActivity, nextAttemptMsg).Trim();
            }

            // The setter always throws. The base constructor writes its own field directly, so
            // construction does not hit this setter.
            set { throw new NotImplementedException("This property is not implemented for NetworkErrorDisplayRule"); }
        }
    }
}
