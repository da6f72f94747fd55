/*
 * Turns a failure to load an attachment's full path into an error dialog. Recognised failures get
 * a plain-language reason, and any other exception is passed to Show.Error itself.
 */
using System;
using NORSALIO.Distribution;
using NORSALIO.Common.GUI;
using NORSALIO.WS.Exceptions;
using NORSALIO.WS;
using NORSALIO.Common;
using System.Web.Services.Protocols;

namespace NORSALIO.Outlook.MyDistrib {
  internal class AttachmentError {
    #region Format error messages

    public static void LoadingPath(Exception e) {
      string displayMsg = "Error loading full attachment path from server.";
      string errorDesc = FormatDescription(e);

      if (errorDesc != null)
        Show.Error(displayMsg + "\n" + errorDesc);
      else
        Show.Error(displayMsg, e);
    }

    /// <summary>
    /// SOAP fault ids 103 and 104, and FileFolderDeletedException, give the "no longer exists"
    /// text, and id 1 gives the "no rights" text. Any other exception returns null, which makes
    /// LoadingPath fall back to the raw exception.
    /// </summary>
    private static string FormatDescription(Exception e) {
      if (e is SoapException) {
        int id = WSExceptions.ExtractExceptionId((SoapException)e);
        if ((id == 104) ||
          (id == 103)) {
          return "The selected attachment no longer exists on the server.";
        }
        else if (id == 1) {
          return "You no longer have rights to view the selected attachment.";
        }
      }
      else if (e is FileFolderDeletedException) {
        return "The selected attachment no longer exists on the server.";
      }
      
      return null;
    }

    #endregion
  }
}
