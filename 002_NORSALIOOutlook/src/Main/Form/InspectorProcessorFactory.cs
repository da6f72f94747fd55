/*
 * Creates the processor for an inspector. It classifies the inspector through GetInspector, using
 * the version from outlookUtils, and looks up a service name for that type in a static table. The
 * service locator then resolves that name.
 */
#region

using System.Collections.Generic;
using NORSALIO.Framework;
using NORSALIO.Platform;
using Microsoft.Office.Interop.Outlook;

#endregion

namespace NORSALIO.Outlook.Main.Form
{
    public class InspectorProcessorFactory : IInspectorProcessorFactory
    {
        /// <summary>
        /// The table is filled once per process. UNSUPPORTED has no entry, so an unsupported
        /// inspector never yields a processor.
        /// </summary>
        static InspectorProcessorFactory()
        {
            typeMapping = new Dictionary<InspectorType, string>();
            typeMapping.Add(InspectorType.MAIL, "MailInspectorProcessor");
            typeMapping.Add(InspectorType.THRU_NEW, "NORSALIOInspectorProcessor");
            typeMapping.Add(InspectorType.THRU_EDIT, "NORSALIOEditInspectorProcessor");
        }

        private static Dictionary<InspectorType, string> typeMapping;

        private IServiceLocator locator;
        private IOutlookUtils outlookUtils;

        public InspectorProcessorFactory(IServiceLocator locator,
            IOutlookUtils outlookUtils)
        {
            this.locator = locator;
            this.outlookUtils = outlookUtils;
        }

        #region IInspectorProcessorFactory Members

        public IInspectorProcessorInit CreateProcessor(_Inspector inspector)
        {
            InspectorType type = GetInspector.Type(inspector, outlookUtils.Version);
            if (typeMapping.ContainsKey(type))
            {
                return locator.GetObject<IInspectorProcessorInit>(
                    typeMapping[type]);
            }
            // Null means there is no processor for this inspector, and the registry then adds
            // nothing for it.
            return null;
        }

        #endregion
    }
}
