/*
 * Routes unhandled exceptions from the Windows Forms UI thread and from any thread in the
 * application domain to the log and then to IUserMessage.ShowError.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using log4net;

namespace NORSALIO.Common.BugReport
{
    public class GlobalErrorHandler : IDisposable
    {
        /// <summary>
        /// Class for reporting on unhandled exceptions
        /// </summary>
        /// <param name="userMessage">User message</param>
        public GlobalErrorHandler(IUserMessage userMessage)
        {
            this.userMessage = userMessage;

            // Both are static events, so they keep this instance reachable until Dispose removes
            // the handlers.
            Application.ThreadException += OnThreadException;
            AppDomain.CurrentDomain.UnhandledException += OnAppDomainException;
        }

        void OnAppDomainException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object, hence the cast before logging and reporting.
            log.Error("AppDomain exception", (Exception)e.ExceptionObject);
            userMessage.ShowError((Exception)e.ExceptionObject);
        }

        void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            log.Error("Unhandled thread exception", e.Exception);
            userMessage.ShowError(e.Exception);
        }

        ILog log = LogManager.GetLogger(typeof (GlobalErrorHandler));

        #region IDisposable Members

        public void Dispose()
        {
            Application.ThreadException -= OnThreadException;
            AppDomain.CurrentDomain.UnhandledException -= OnAppDomainException;
            // Released after unsubscribing, since no handler can call it any more.
            userMessage = null;
        }

        #endregion

        private IUserMessage userMessage;
    }

}
