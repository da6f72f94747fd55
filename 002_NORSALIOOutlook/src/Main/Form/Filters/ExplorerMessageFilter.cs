/*
 * Filters a mail item's body by reading and writing the innerHTML of the HTML editor's document
 * body instead of the item's HTMLBody property; the scanning and attachment logic is inherited
 * from InteractiveMessageFilter. AttachToInspector must run before GetMessage or SetMessage,
 * because both dereference doc. DetachFromInspector then releases that COM document.
 */
using NORSALIO.Outlook.Common;
using Microsoft.Office.Interop.Outlook;
using mshtml;

namespace NORSALIO.Outlook.Main.Form.Filters
{
    public class ExplorerMessageFilter : InteractiveMessageFilter
    {
        private ISafeInspectorPropertyAccessor inspectorPropertyAccessor;
        private IHTMLDocument2 doc;

        public ExplorerMessageFilter(ISafeInspectorPropertyAccessor inspectorPropertyAccessor, IOutlookUtils outlookUtils, NORSALIO.Common.IUserMessage userMessage)
            : base(outlookUtils, userMessage)
        {
            this.inspectorPropertyAccessor = inspectorPropertyAccessor;
        }

        protected override void AttachToInspector(_Inspector inspector)
        {
            // The editor object is cast to the MSHTML document interface and kept until detach.
            doc = (IHTMLDocument2)inspectorPropertyAccessor.GetHTMLEditor(inspector);
        }

        protected override void DetachFromInspector()
        {
            NORSALIO.Platform.Com.Object<IHTMLDocument2>(doc).Dispose();
        }

        protected override string GetMessage(Microsoft.Office.Interop.Outlook._MailItem item)
        {
            IHTMLElement body = doc.body;
            using (NORSALIO.Platform.Com.Object<IHTMLElement>(body))
            {
                // A document without a body reads as null, which FilterMessage treats as nothing
                // to replace.
                return (body != null) ? body.innerHTML : null;
            }
        }

        protected override void SetMessage(Microsoft.Office.Interop.Outlook._MailItem item, string message)
        {
            IHTMLElement body = doc.body;
            using (NORSALIO.Platform.Com.Object<IHTMLElement>(body))
            {
                // With no body the write is skipped silently.
                if (body != null)
                {
                    body.innerHTML = message;
                }
            }
        }
    }
}
