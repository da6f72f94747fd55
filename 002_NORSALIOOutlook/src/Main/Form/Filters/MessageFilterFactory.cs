/*
 * Picks a message filter for an inspector and resolves it by registration name from the service
 * locator. The strings passed to GetObject must match the names under which the locator has the
 * filters registered.
 */
using NORSALIO.Framework;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form.Filters
{
    public class MessageFilterFactory : IMessageFilterFactory
    {
        private IServiceLocator locator;

        public MessageFilterFactory(IServiceLocator locator)
        {
            this.locator = locator;
        }

        /// <summary>
        /// Read-only inspectors always get the read-only filter. The HTML editor gets the DOM-based
        /// Explorer filter, and the Word editor gets the Interactive filter. Any other editor type
        /// falls back to read-only.
        /// </summary>
        public IMessageFilter GetFilter(_Inspector inspector, bool readOnly)
        {
            if (readOnly)
            {
                return GetReadonlyFilter();
            }
            else if (inspector.EditorType == OlEditorType.olEditorHTML)
            {
                return GetExplorerFilter();
            }
            else if (inspector.EditorType == OlEditorType.olEditorWord)
            {
                return GetInteractiveFilter();
            }
            else
            {
                return GetReadonlyFilter();
            }
        }

        private IMessageFilter GetExplorerFilter()
        {
            return locator.GetObject<IMessageFilter>("ExplorerMessageFilter");
        }

        private IMessageFilter GetInteractiveFilter()
        {
            return locator.GetObject<IMessageFilter>("InteractiveMessageFilter");
        }

        private IMessageFilter GetReadonlyFilter()
        {
            return locator.GetObject<IMessageFilter>("ReadonlyMessageFilter");
        }
    }
}
