/*
 * Builds the user message shown when attachments of a distribution are no longer available. The
 * message has a header naming the kind of attachment and the subject, then a list of folders and
 * then files, one per line, and one of two footers. The footer either asks whether to send without
 * them or says new attachments must be chosen.
 */
using System.Collections.Generic;
using System.Text;
using NORSALIO.Common.Distribution;
using NORSALIO.Browser.Utils;

namespace NORSALIO.Distribution.Processing
{
    public class ErrorMessageHelper
    {
	    /// <summary>
	    /// {0} is the attachment kind word, used twice, and {1} is the distribution subject.
	    /// </summary>
	    private  const string HEADER = "Distribution sending has been interrupted due to inaccessibility of attached {0}.\n\n"
	        + "Distribution: \"{1}\"\n\n"
		    + "The following {0} are no longer available\nat the selected location and have been detached from this distribution:\n\n";

        public static string LostSomeAttachmentsMessage(string subject, AttachmentsNotAvailableException e)
        {
            const string FOOTER = "These {0} may have been deleted or moved in a concurrent session,\nor you no longer have the permission to distribute them.\n\nDo you want to proceed and send this distribution without these {0}?";
            
            return FormatMessage(subject, e, FOOTER);
        }
        public static string LostAllAttachmentsMessage(string subject, AttachmentsNotAvailableException e)
        {
            const string FOOTER = "The detached {0} were the only attachments for this distribution.\nSo you should select some other files and/or folders and then send the distribution again.";
            
            return FormatMessage(subject, e, FOOTER);
        }

        private static string FormatMessage(string subject, AttachmentsNotAvailableException e, string footer)
        {
            // The kind word comes from all unavailable attachments, and the same word goes into
            // both header and footer.
            string type = FileFolderMessage.FormatKeepingPlural("{0}", e.Attachments);
            return string.Format(HEADER, type, subject)
                + GetAttachmentsDesc(e)
                + string.Format(footer, type);
        }

        private static string GetAttachmentsDesc(AttachmentsNotAvailableException e)
        {
            string filesDesc = GetAttachmentsDesc(e.Files);
            string foldersDesc = GetAttachmentsDesc(e.Folders);
            // Folders are listed before files, and a trailing newline leaves a blank line before
            // the footer.
            return foldersDesc + filesDesc + "\n";
        }

        private static string GetAttachmentsDesc(List<IAttachment> attachments)
        {
            StringBuilder message = new StringBuilder();
            // Each attachment becomes a " - description" line; an empty list gives an empty
            // string.
            attachments.ForEach(delegate(IAttachment attachment)
                {
                    // A new extractor per attachment keeps one attachment's description from
                    // carrying over to the next.
                    message.Append(" - ").Append(new AttachmentDescExtractor().GetDesc(attachment)).Append("\n");
                });
            return message.ToString();
        }

        private class AttachmentDescExtractor : IAttachmentVisitor
        {
            /// <summary>
            /// Stays null if Accept calls neither Visit; StringBuilder.Append then adds nothing for
            /// the null.
            /// </summary>
            private string desc = null;

            public string GetDesc(IAttachment att)
            {
                att.Accept(this);
                return desc;
            }

            #region IAttachmentVisitor Members

            public void Visit(LocalAttachment att)
            {
                // Local attachments are described by their path and remote ones by their name, so
                // a local folder and a remote file give " - <path>" and " - <name>" lines.
                desc = att.Path;
            }

            public void Visit(RemoteAttachment att)
            {
                desc = att.Name;
            }
            #endregion
        }

    }
}
