/*
 * Mail item storage helpers: get and set the distribution server, read and write the saved
 * attachment list, typed custom properties by name, and the key returned by
 * GetEditDistributionKey.
 */
using System.Collections.Generic;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution;
using NORSALIO.WS;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form
{
    public interface IFTHMailItemUtil
    {
        IServerKey GetDistributionServer(_MailItem item);

        void SetDistributionServer(_MailItem item, IServerKey server);
        
        /// <summary>
        /// These attachment and property methods carry the same signatures as in IItemUtils, so one
        /// class can implement both.
        /// </summary>
        List<IAttachment> GetSavedAttachments(_MailItem item);

        void SaveAttachments(_MailItem item, IList<IAttachment> attachments);

        PropertyType GetPropertyValue<PropertyType>(_MailItem item, string propName);
       
        void SetPropertyValue<PropertyType>(_MailItem item, string propName, PropertyType value);

        DistributionKey GetEditDistributionKey(_MailItem item);    
    }
}
