/*
 * Shows an error message for a file or folder whose properties could not be loaded. The
 * constructor maps three exception types to display routines. ShowError looks up the exception's
 * exact runtime type and falls back to a general message for any type that is not registered. The
 * second ShowError overload takes a ready description and singles out only a server change, which
 * gets a warning instead of an error.
 */
using System;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
    class ErrorMessageHelper : IMessageHelper
    {
        /// <summary>
        /// Keyed by exception type. Each value wraps a typed routine with a cast, so all entries
        /// share one signature.
        /// </summary>
        Dictionary<Type, BinaryAction<Exception, IModelEntry>> display;

        private const string DELETED_MESSAGE =
           "Cannot retrieve properties for {0} \n\n" +
           "This {1} may have been deleted or moved in a concurrent session,\n" +
           "or you no longer have the permission to view it.";

        private const string COMMON_MESSAGE =
           "Error loading properties for {0} from the server.";


        public ErrorMessageHelper()
        {
            display = new Dictionary<Type, BinaryAction<Exception, IModelEntry>>();
            RegisterMessageGenerator<FileFolderDeletedException>(ShowDeletedError);
            RegisterMessageGenerator<SoapException>(ShowSoapError);
            RegisterMessageGenerator<ServerChangedException>(ShowServerChangedError);
        }

        private void RegisterMessageGenerator<ExceptionType>(BinaryAction<ExceptionType, IModelEntry> action) where ExceptionType : Exception
        {
            // Dictionary.Add throws if the same type is registered twice.
            display.Add(typeof (ExceptionType),
                        delegate(Exception e, IModelEntry entry) { action((ExceptionType) e, entry); });
        }


        public void ShowError(IModelEntry content, Exception e)
        {
            // The lookup uses the exact type, so a subclass of a registered exception is not
            // matched and gets the general message.
            if (display.ContainsKey(e.GetType()))
            {
                display[e.GetType()](e, content);
            }
            else
            {
                Show.Error(GeneralMessage(e, content));
            }
        }

        public void ShowError(string desc, Exception e)
        {
            if (e is ServerChangedException)
            {
                Show.Warn(
                    "THRU Ticket authentication server has been reconfigured\n" +
                    "to work with another THRU server.\n\n" +
                    "Folders structure will now be re-loaded.\n\n" +
                    "Please contact your administrator for more information.");
            }
            else
            {
                Show.Error(desc, e);
            }
        }


        public static string GeneralMessage(Exception e, IModelEntry content)
        {
            return Show.FormatMessage(string.Format(COMMON_MESSAGE, content.Name), e);
        }


        private void ShowServerChangedError(ServerChangedException e, IModelEntry content)
        {
            Show.Warn(
                "THRU Ticket authentication server has been reconfigured\n" +
                "to work with another THRU server.\n\n" +
                "Folders structure will now be re-loaded.\n\n" +
                "Please contact your administrator for more information.");
        }


        public static void ShowSoapError(SoapException e, IModelEntry content)
        {
            // A missing file, a missing folder or an invalid name all produce the deleted message.
            // Every other code falls back to the general message.
            switch (ServerError.FromSoap(e).ErrorCode)
            {
                case ServerErrorCode.FILE_DOES_NOT_EXISTS:
                case ServerErrorCode.FOLDER_DOES_NOT_EXISTS:
                case ServerErrorCode.INVALID_FILE_OR_FOLDER_NAME:
                    Show.Error(DeletedMessage(content));
                    break;
                default:
                    Show.Error(GeneralMessage(e, content));
                    break;
            }
        }

        public static void ShowDeletedError(FileFolderDeletedException e, IModelEntry content)
        {
            Show.Error(DeletedMessage(content));
        }

        private static string DeletedMessage(IModelEntry content)
        {
            // For a folder named Docs this gives "Cannot retrieve properties for Docs", followed
            // by "This folder may have been deleted or moved...".
            return string.Format(DELETED_MESSAGE, content.Name, GetContentTypeName(content));
        }

        private static string GetContentTypeName(IModelEntry content)
        {
            string typeName = "";
            // An entry that is neither a file nor a folder leaves the type name empty.
            content.Accept(new ModelEntryVisitor(delegate(IFile e) { typeName = "file"; },
                                                 delegate(IFolder e) { typeName = "folder"; }));
            return typeName;
        }
    }
}
