/*
 * Reads and writes distribution data on an Outlook mail item as its named item properties. The
 * server key and the attachment list are turned into strings by ServerKeys and AttachmentUtil and
 * stored through SetPropertyValue; the getters read those strings back and rebuild the values. All
 * property access goes through GetProperty, which looks the name up in the item's ItemProperties
 * collection. GetEditDistributionKey combines the stored server with the integer "ownerid" and
 * "distid" properties.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Distribution;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Platform;
using NORSALIO.Common.Distribution;
using NORSALIO.WS;

namespace NORSALIO.Outlook.Main.Form
{
    public class NORSALIOMailItemUtil : IFTHMailItemUtil
    {
        public const string SERVER_PROP = "server";
        public const string ATTACHMENTS_PROP = "attachments";

        public IServerKey GetDistributionServer(_MailItem item)
        {
            string s = GetPropertyValue<string>(item, SERVER_PROP);
            return ServerKeys.Deserialize(s);
        }

        public void SetDistributionServer(_MailItem item, IServerKey server)
        {
            string s = ServerKeys.Serialize(server);
            SetPropertyValue(item, SERVER_PROP, s);
        }

        public List<IAttachment> GetSavedAttachments(_MailItem item)
        {
            string s = GetPropertyValue<string>(item, ATTACHMENTS_PROP);
            // An absent property comes back as null, so it is parsed as an empty string instead.
            if (s == null)
                s = "";
            return new List<IAttachment>(AttachmentUtil.AttachFromString(s));
        }

        public void SaveAttachments(_MailItem item, IList<IAttachment> attachments)
        {
            string s = AttachmentUtil.AttachToString(attachments);
            SetPropertyValue(item, ATTACHMENTS_PROP, s);
        }

        public PropertyType GetPropertyValue<PropertyType>(_MailItem item, string propName)
        {
            ItemProperty p = GetProperty(item, propName);
            // A missing property yields the type's default, for example null for string or 0 for
            // int.
            if (p == null)
                return default(PropertyType);
            using (Com.Object(p))
            {
                // This is a plain cast of the stored object, so for value types PropertyType must
                // match the stored type exactly, such as int for a stored int.
                return (PropertyType)p.Value;
            }
        }

        public void SetPropertyValue<PropertyType>(_MailItem item, string propName, PropertyType value)
        {
            ItemProperty p = GetProperty(item, propName);
            using (Com.Object(p))
            {
                p.Value = value;
            }
        }

        public DistributionKey GetEditDistributionKey(_MailItem item)
        {
            // If either id property is missing, 0 is used for it.
            return DistributionKey.ForCreatedDistr(GetDistributionServer(item), GetPropertyValue<int>(item, "ownerid"), GetPropertyValue<int>(item, "distid"));
        }

        public ItemProperty GetProperty(_MailItem item, string name)
        {
            ItemProperties ps = item.ItemProperties;
            using(Com.Object(ps))
            {
                // Only the collection is released here; the returned property belongs to the
                // caller, which wraps it in its own Com.Object block.
                return ps[name];
            }

        }
    }
}
