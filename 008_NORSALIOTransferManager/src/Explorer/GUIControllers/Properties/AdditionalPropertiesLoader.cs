/*
 * Loads extra property values for the properties dialog through an IAsyncExec. LoadProperties
 * shows the wait cursor and hands DoLoadProperties to exec, with this object as the result
 * receiver. DoLoadProperties copies the retriever's values into fields, and OnSuccess passes them
 * all to the dialog in one call. Errors are shown either by the shared handler or inside the
 * dialog.
 */
using System;
using NORSALIO.Browser.Model;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
    internal class AdditionalPropertiesLoader : IResultReceiver
    {
        private IAsyncExec exec;
        private PropertiesDialog dialog;
        private IDescriptionRetriever descRetriever;

        private string description;
        private string createdByUser;
        private string modifiedByUser;
        private long contentSize;
        private string currentUser;

        /// <summary>
        /// an function that encapsulates displaying errors during asynchronous execution;
        /// params:
        ///     description of error (null for a server changed exception)
        ///     exception
        /// </summary>
        private BinaryAction<string, Exception> HandleError;

        public AdditionalPropertiesLoader(IAsyncExec exec, PropertiesDialog dialog, IDescriptionRetriever descRetriever, BinaryAction<string, Exception> errorHandler)
        {
            this.exec = exec;
            this.dialog = dialog;
            this.descRetriever = descRetriever;
            HandleError = errorHandler;
        }

        public void LoadProperties()
        {
            dialog.UseWaitCursor = true;
            // This loader is the receiver, so exec reports back through OnSuccess or OnError.
            exec.Execute(new NoArgsAction(DoLoadProperties), this);
        }

        private void DoLoadProperties()
        {
            description = descRetriever.Description;
            createdByUser = descRetriever.CreatedByUser;
            modifiedByUser = descRetriever.ModifiedByUser;
            contentSize = descRetriever.Size;
            currentUser = descRetriever.CurrentUser;
        }

        #region IResultReceiver Members

        public void OnSuccess()
        {
            // The argument order differs from the field order: current user, description, size,
            // creator, then modifier.
            dialog.AdditionalProperties(currentUser, description, contentSize, createdByUser, modifiedByUser);
        }

        public void OnError(Exception e)
        {
            // A server change goes to the shared handler with a null description, as the handler's
            // contract above requires. Other errors are shown inside the dialog, worded for a file
            // or a folder.
            if (e is ServerChangedException)
            {
                HandleError(null, e);
                return;
            }

            
            dialog.AdditionalPropertiesError(e, descRetriever.IsFolder);
        }
        #endregion
    }
}
