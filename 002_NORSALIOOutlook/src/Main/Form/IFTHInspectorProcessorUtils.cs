/*
 * Helpers that work on a mail item: build CreateDistributionInfo from it, get and set its
 * distribution server, int status and ServerFeatures, bind it to a server, and view its source.
 */
using NORSALIO.Distribution;
using NORSALIO.WS;
using NORSALIO.WS.Features;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form
{
    public interface IFTHInspectorProcessorUtils
    {
        CreateDistributionInfo CreateDistributionInfo(_MailItem item);

        IServerKey GetDistributionServer(_MailItem item);
        
        void SetDistributionServer(_MailItem item, IServerKey server);

        void BindDistributionToServer(_MailItem item);
        
        int GetDistributionStatus(_MailItem item);
        
        void SetDistributionStatus(_MailItem item, int status);

        void SetServerFeatures(_MailItem item, ServerFeatures features);

        ServerFeatures GetServerFeatures(_MailItem item);

        void ViewSource(_MailItem item);
    }
}
