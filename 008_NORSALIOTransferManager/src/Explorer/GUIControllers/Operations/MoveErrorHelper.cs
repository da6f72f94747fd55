/*
 * Turns the exception from a failed move into a user message and a MoveErrorType that tells the
 * caller what went wrong. A not-logged-in error returns at once, with no logging or message. Every
 * other error is logged; SOAP faults are then sorted by the server's exception id, and anything
 * else is shown as an unknown error.
 */
using System.Web.Services.Protocols;
using NORSALIO.Browser;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Utils;
using NORSALIO.Common;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using log4net;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
    public class MoveErrorHelper
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(MoveErrorHelper));

        public static MoveErrorType HandleError(System.Exception e, THRUFolder destFolderId, Selection content)
        {
            // The caller decides what to show for this case; nothing is displayed here.
            if (e is UserNotLoggedInException)
            {
                return MoveErrorType.USER_NOT_LOGGED_IN;
            }

            log.Error("Error moving", e);
            string message = FormatErrorMessage(content);
            if (e is SoapException)
            {
                int exceptionId = WSExceptions.ExtractExceptionId((SoapException) e);

                string description;

                // A name clash in the target folder is reported as DESTINATION_ACCESS_DENIED, with
                // the clash description appended to the general message.
                if (exceptionId == WSExceptions.FOLDER_ALREADY_EXISTS ||
                    exceptionId == WSExceptions.FILE_ALREADY_EXISTS)
                {
                    description = FormatDestinationAccessErrorDescription(content);
                    Show.Error(message + description);
                    return MoveErrorType.DESTINATION_ACCESS_DENIED;
                }
                else if (exceptionId == WSExceptions.ACCESS_DENIED)
                {
                    description = FormatSourceAccessErrorDescription(content);
                    Show.Error(message + description);                    
                    return MoveErrorType.SOURCE_ACCESS_DENIED;
                }
                else
                {
                    // An unrecognised server id shows the general message together with the
                    // exception details.
                    Show.Error(message, e);
                    return MoveErrorType.WEB_SERVICES_ERROR;
                }
            }
            Show.Error(message, e);
            return MoveErrorType.UNKNOWN_ERROR;
        }

        private static string FormatSourceAccessErrorDescription(Selection content)
        {
            string descriptionTemplate =
                "\n\nYou no longer have the permission to move " + (content.SelectedItems.Count > 1 ? "some of " : "") +
                "the selected {0}.";
            return FileFolderMessage.Format(descriptionTemplate, content.SelectedItems);
        }

        private static string FormatDestinationAccessErrorDescription(Selection content)
        {
            string descriptionTemplate =
                "\n\nTarget folder already contains {0} with the same name\nas " +
                (content.SelectedItems.Count > 1 ? "some of " : "") + "the selected {0}.";
            return FileFolderMessage.Format(descriptionTemplate, content.SelectedItems);
        }

        private static string FormatErrorMessage(Selection content)
        {
            // With two or more selected items the second sentence starts "Some of the", and with
            // one item it starts "The". FileFolderMessage.Format then fills each {0} from the
            // items.
            string messageTemplate =
                "Error occurred while moving selected {0}.\n" + (content.SelectedItems.Count > 1 ? "Some of the" : "The") +
                " selected {0} may have not been moved.";
            return FileFolderMessage.Format(messageTemplate, content.SelectedItems);
        }
    }
}
