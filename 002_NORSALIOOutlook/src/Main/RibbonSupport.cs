/*
 * Serves Outlook ribbon callbacks for mail windows. Ribbon IDs map to stored custom UI
 * descriptors, and image names map to pictures from the resource manager. Each click, visibility
 * or enabled callback goes through the same path: the control's Context is taken as an Outlook
 * Inspector, the registry finds that inspector's processor, and the processor's ribbon listener
 * handles the control Id. No state is shared between callbacks apart from the fixed ribbon-ID
 * table built in the constructor.
 */
using System.Collections.Generic;
using stdole;
using Office2007;
using NORSALIO.Outlook.Main.Config;
using NORSALIO.Outlook.Main.Form;
using Properties;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Platform;
using Outlook = Microsoft.Office.Interop.Outlook;
using log4net;
using NORSALIO.Common;

namespace NORSALIO.Outlook.Main
{
    class RibbonSupport : IRibbonSupport
    {
        private IResourceManager resources;
        private readonly IInspectorProcessorRegistry registry;
        /// <summary>
        /// Holds two entries, filled in the constructor: the compose window and the read window.
        /// Any other ribbon ID has no custom UI.
        /// </summary>
        private readonly Dictionary<string, string> resourceNames = new Dictionary<string, string>();
        private static readonly ILog log = LogManager.GetLogger(typeof (RibbonSupport));

        public RibbonSupport(IResourceManager resourceManager, IInspectorProcessorRegistry registry)
        {
            resources = resourceManager;
            this.registry = registry;
            resourceNames.Add("Microsoft.Outlook.Mail.Compose", "RibbonConfig");
            resourceNames.Add("Microsoft.Outlook.Mail.Read", "ReadMailRibbonConfig");
        }

        #region IRibbonSupport Members

        /// <summary>
        /// The descriptor text comes from the Properties resources, not from the injected resource
        /// manager. A ribbon ID missing from the table returns an empty string.
        /// </summary>
        public string GetCustomUI(string ribbonID)
        {
            string resourceName = GetResourceName(ribbonID);
            if (!CollectionUtils.Is.NullOrEmpty(resourceName))
            {
                log.DebugFormat("Found custom UI descriptor for {0}", ribbonID);
                string descriptor = (Resources.ResourceManager.GetObject(resourceName)).ToString();
                log.DebugFormat("Custom UI descriptor: {0}", descriptor);
                return descriptor;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns null for unknown IDs, which GetCustomUI treats the same as an empty name.
        /// </summary>
        private string GetResourceName(string ribbonID)
        {
            if (resourceNames.ContainsKey(ribbonID))
            {
                return resourceNames[ribbonID];
            }
            return null;
        }

        public IPictureDisp GetImageForButton(string imageName)
        {
            return NewGetImageForButton(imageName);
        }

        /// <summary>
        /// A missing image returns null rather than throwing, and the found image is converted to
        /// the COM picture type the ribbon expects.
        /// </summary>
        public IPictureDisp NewGetImageForButton(string imageName)
        {
            System.Drawing.Image image = resources.GetRibbonImage(imageName);
            if (image != null)
            {
                return NORSALIO.Common.ImageHelper.GetIPictureDispFromPicture(image);
            }
            return null;
        }

        public void OnLoadRibbon(IRibbonUI ui)
        {
        }

        /// <summary>
        /// The listener's return value is ignored here, unlike in StandardButtonClick.
        /// </summary>
        public void THRUButtonClick(IRibbonControl control)
        {
            GetRibbonListener(control).ExecuteAction(control.Id);
        }

        public void StandardButtonClick(IRibbonControl control, ref bool cancelDefault)
        {
            // The listener returns false when it handled the action, so Outlook's default action is
            // cancelled only in that case.
            cancelDefault = !GetRibbonListener(control).ExecuteAction(control.Id);
        }

        /// <summary>
        /// The pressed state is not passed on; the listener only gets the control Id.
        /// </summary>
        public void StandardAction(IRibbonControl control, bool pressed) 
        {
            GetRibbonListener(control).ExecuteAction(control.Id);
        }
        
        public bool GetVisible(IRibbonControl control)
        {
            return GetRibbonListener(control).IsVisible(control.Id);
        }

        public bool GetEnabled(IRibbonControl control)
        {
            return GetRibbonListener(control).IsEnabled(control.Id);
        }

        #endregion

        /// <summary>
        /// Context must be an Inspector, or the cast throws. The disposable wraps the inspector
        /// only for the registry lookup; the returned listener is used after it is disposed.
        /// </summary>
        private IInspectorRibbonListener GetRibbonListener(IRibbonControl control)
        {
            Microsoft.Office.Interop.Outlook.Inspector inspector = (Microsoft.Office.Interop.Outlook.Inspector) control.Context;
            using( System.IDisposable inspDisposition = NORSALIO.Platform.Com.Object(inspector))
            {
                IInspectorProcessor processor = registry.GetProcessor(inspector);
                return processor.GetRibbonListener(control);
            }
        }
    }
}
