/*
 * Sends one message to an address, with a subject, a body and the paths of attached files.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace NORSALIO.Common.BugReport
{
    public interface IMailSender
    {
        void Send( string emailAddress, string emailSubject, string emailBody, IList<string> attachmentPaths );
    }
}
