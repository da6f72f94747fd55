/*
 * Sends by building a mailto URL and starting it, so the default mail handler opens a new message;
 * attachments are not supported.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Common.Utils;
using HttpUtility=System.Web.HttpUtility;

namespace NORSALIO.Common.BugReport
{
    public class DefaultClientMailSender : IMailSender
    {
        private string Encode(string message)
        {
            if (message == null) return null;

            string encoded = HttpUtility.UrlPathEncode(message);
            // Any newline still present after path encoding becomes %0D%0A, the CRLF escape mail
            // clients read as a line break.
            encoded = encoded.Replace("\n", "%0D%0A");
            return encoded;
        }

        public void Send(string emailAddress, string emailSubject, string emailBody, IList<string> attachmentPaths)
        {
            NORSALIOAssert.ArgumentNotNull(emailAddress, "emailAddress");
            NORSALIOAssert.ArgumentNotNull(emailSubject, "emailSubject");
            NORSALIOAssert.ArgumentNotNull(emailBody, "emailBody");

            // A null or empty list is accepted; any attachment throws NotSupportedException.
            if (!CollectionUtils.Is.NullOrEmptyList(attachmentPaths))
            {
                throw new NotSupportedException("DefaultClientMailSender doesn't support attachments.");
            }

            String url = string.Format("mailto:{0}?subject={1}&body={2}",
                                       Encode(emailAddress),
                                       Encode(emailSubject),
                                       Encode(emailBody));

            System.Diagnostics.Process.Start(url);
        }
    }
}
