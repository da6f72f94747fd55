/*
 * Feature-aware controller set up with Init on an inspector, exposing the protected message text
 * and a write-only ReadOnly switch.
 */
using NORSALIO.Common;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form
{
    public interface IProtectedMessageController : IFeatured
    {
        void Init(_Inspector inspector);
        string ProtectedMessage { get; }
        bool ReadOnly { set; }
    }
}
