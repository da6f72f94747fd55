using System;
using NORSALIO.WS;

namespace NORSALIO.Common.Distribution
{
    /// <summary>
    /// Shows attachment details through another IAttachmentDetails and reports what goes wrong: a
    /// server change goes to the server change handler, any other error to the user.
    /// </summary>
    public class DisplayAttachmentDetails : IAttachmentDetails
    {
        private readonly IAttachmentDetails details;
        private readonly IUserMessage userMessage;
        private readonly IServerChangeHandler serverChangeHandler;

        public DisplayAttachmentDetails(IAttachmentDetails details, IUserMessage userMessage, IServerChangeHandler serverChangeHandler)
        {
            this.details = details;
            this.userMessage = userMessage;
            this.serverChangeHandler = serverChangeHandler;
        }

        public void ShowAttachmentDetails(IAttachment attachment)
        {
            try
            {
                details.ShowAttachmentDetails(attachment);
            }
            catch (ServerChangedException e)
            {
                serverChangeHandler.HandleServerChange(e);
            }
            catch (Exception e)
            {
                userMessage.ShowError(e);
            }
        }

        public IServerKey Server
        {
            get { return details.Server; }
            set { details.Server = value; }
        }
    }
}
