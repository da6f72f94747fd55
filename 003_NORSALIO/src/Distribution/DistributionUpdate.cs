/*
 * Wraps an IDistributionInfo as a queue entry for sending local changes. Key, subject and text all
 * come from the wrapped info, and Accept routes the entry to the visitor's update overload.
 */
using System;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Distribution
{
    /// <summary>
    /// Distribution waiting for its local modifications to be sent to the server.
    /// </summary>
    [Serializable]
    public class DistributionUpdate : DistributionBase
    {
        private IDistributionInfo info;

        public DistributionUpdate(IDistributionInfo info)
        {
            this.info = info;
        }

        public IDistributionInfo Info
        {
            get { return info; }
        }

        public override DistributionKey Key
        {
            get { return info.Key; }
        }

        public override string NotEmptySubject
        {
            // A null or empty subject is shown as "Untitled", so the entry always has a name to
            // show.
            get { return Is.NullOrEmpty(info.Subject) ? "Untitled" : info.Subject; }
        }

        public override void Accept(IDistributionVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override String ToString()
        {
            return info.ToString();
        }
    }
}
