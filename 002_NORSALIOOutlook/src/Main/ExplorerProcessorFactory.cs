/*
 * Builds explorer processors from the service locator. CreateProcessor obtains an
 * IExplorerProcessorInit and passes it the Outlook explorer through Init before returning it, so
 * callers receive processors already tied to their explorer.
 */
using NORSALIO.Framework;
using NORSALIO.Common;

namespace NORSALIO.Outlook.Main
{
    public class ExplorerProcessorFactory : IExplorerProcessorFactory
    {
        private IServiceLocator locator;

        public ExplorerProcessorFactory(IServiceLocator locator)
        {
            this.locator = locator;
        }

        #region IExplorerProcessorFactory Members

        public IExplorerProcessor CreateProcessor(Microsoft.Office.Interop.Outlook.Explorer explorer)
        {
            IExplorerProcessorInit processor = locator.GetObject<IExplorerProcessorInit>();
            processor.Init(explorer);
            return processor;
        }

        #endregion
    }
}
