/*
 * Describes a distribution whose attachments could not be reached: it keeps the subject, the
 * attachment list and whether some attachments were left. Message picks between the "some lost"
 * and "all lost" wording from that flag. The exception is serializable, so the three fields travel
 * through GetObjectData and the matching constructor under the same three keys.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution.Processing;

namespace NORSALIO.Distribution
{
    [Serializable]
    public class AttachmentsNotAvailableException : Exception
    {
        private readonly string subject;
        private readonly IList<IAttachment> attachments;
        private readonly bool hasAttachmentsLeft;

        public AttachmentsNotAvailableException(string subject, IList<IAttachment> attachments, bool hasAttachmentsLeft)
        {
            this.subject = subject;
            this.attachments = attachments;
            this.hasAttachmentsLeft = hasAttachmentsLeft;
        }

        /// <summary>
        /// Reads back the same keys that GetObjectData writes. Renaming a key on only one side
        /// breaks deserialization of stored or remoted instances.
        /// </summary>
        public AttachmentsNotAvailableException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            subject = info.GetString("subject");
            hasAttachmentsLeft = info.GetBoolean("hasAttachmentsLeft");
            attachments = (IList<IAttachment>) info.GetValue("attachments", Typeof.This<IList<IAttachment>>(attachments));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("subject", subject);
            info.AddValue("hasAttachmentsLeft", hasAttachmentsLeft);
            info.AddValue("attachments", attachments);
        }

        public string Subject
        {
            get { return subject; }
        }

        public bool HasAttachmentsLeft
        {
            get { return hasAttachmentsLeft; }
        }

        public IList<IAttachment> Attachments
        {
            get { return attachments; }
        }

        public override string Message
        {
            get
            {
                // True gives the "lost some" text and false gives the "lost all" text. Both
                // helpers receive the exception itself, so they can read its Files, Folders and
                // other members.
                return hasAttachmentsLeft ?
                        ErrorMessageHelper.LostSomeAttachmentsMessage(subject, this) :
                        ErrorMessageHelper.LostAllAttachmentsMessage(subject, this);
            }
        }

        public List<IAttachment> Files
        {
            // Builds a new list on each read and keeps only entries whose Type is File, so edits
            // to the result never reach Attachments.
            get { return new List<IAttachment>(attachments).FindAll(delegate(IAttachment attachment){
                                             return attachment.Type == FileFolderType.File; }); }
        }

        public List<IAttachment> Folders
        {
            // This is the complement of Files: it keeps every entry whose Type is not File. Each
            // attachment therefore appears in exactly one of the two properties.
            get { return new List<IAttachment>(attachments).FindAll(delegate(IAttachment attachment){
                                             return attachment.Type != FileFolderType.File; }); }
        }
    }
}
