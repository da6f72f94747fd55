/*
 * Wraps a DistributionInfo and exposes its fields through IDistributionInfo. Each change assigns a
 * new value to the field rather than editing through it: DateExpires stores what info.Expire
 * returns, and the Data and Attachments setters rebuild the info with DistributionInfo.Copy,
 * keeping the server key and whichever half was not changed. Equality and hash codes depend only
 * on the wrapped info.
 */
using System;

using NORSALIO.WS;
using NORSALIO.Common;

namespace NORSALIO.Distribution {
[Serializable]
public class DistributionInfoHolder : IDistributionInfo
{
    /// <summary>
    /// Every getter reads this field and every setter reassigns it.
    /// </summary>
    private DistributionInfo info;

    public DistributionInfoHolder(DistributionInfo info)
    {
        this.info = info;
    }

    protected NORSALIODistributionData Data
    {
        // Write-only. It rebuilds the info from the current server key and current attachments
        // with the given data, so the attachments are kept.
        set
        {
            info = DistributionInfo.Copy(info.Key.Server, value, info.Attachments);
        }
    }

    /// <summary>
    /// The held info alone, a core type that another process can read.
    /// </summary>
    public DistributionInfo Info
    {
        get { return info; }
    }

    public DistributionKey Key
    {
        get { return info.Key; }
    }

    public IServerKey Server
    {
        get { return info.Server; }
    }

    public int Id
    {
        get { return info.Id; }
    }

    public int UserId
    {
        get { return info.UserId; }
    }

    public UniversalDateTime DateSent
    {
        get { return info.DateSent; }
    }

    public UniversalDateTime DateExpires
    {
        get { return info.DateExpires; }
        // Stores the result of Expire, so this holder sees the new expiry only through that
        // returned value.
        set { info = info.Expire(value); }
    }

    public bool IsExpired
    {
        get { return info.IsExpired; }
    }

    public string Subject
    {
        get { return info.Subject; }
    }

    public string Message
    {
        get { return info.Message; }
    }

    public string Password
    {
        get { return info.Password; }
    }

    public bool Notify
    {
        get { return info.Notify; }
    }

    public string SecureMessage
    {
        get { return info.SecureMessage; }
    }
    
    public THRURecipients Recipients
    {
        get { return info.Recipients; }
    }

    public bool Collected
    {
        get { return info.Collected; }
    }

    public DistributionAttachments Attachments
    {
        get { return info.Attachments; }
        // The counterpart of the Data setter: it keeps the server and the data and takes the new
        // attachments.
        set { info = DistributionInfo.Copy(info.Key.Server, info.Data, value); }
    }

    public override string ToString()
    {
        return info.ToString();
    }

    public override int GetHashCode()
    {
        return info.GetHashCode();
    }

    public LocalModificationsInfo LocalModifications
    {
        get { return info.LocalModifications; }
    }

    public bool IsModifiedLocally
    {
        get { return info.IsModifiedLocally; }
    }

    public DistributionExpirationType ExpirationType
    {
        get { return info.ExpirationType; }
    }

    public void DiscardModifications()
    {
        // Unlike the setters, this calls the held info directly and does not reassign the field.
        info.DiscardModifications();
    }

    public override bool Equals(object obj)
    {
        if (this == obj)
            return true;

        DistributionInfoHolder other = obj as DistributionInfoHolder;
        if (other == null)
            return false;
        // Holders are equal when their wrapped infos are equal by Object.Equals, which matches
        // GetHashCode. Any other type, including a bare DistributionInfo, is never equal to a
        // holder.
        if (!Object.Equals(info, other.info))
            return false;
        return true;
    }
}

}   // namespace
