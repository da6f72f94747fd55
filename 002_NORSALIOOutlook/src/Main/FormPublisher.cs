/*
 * Checks the versions of the two custom Outlook forms, the message form and the edit form, and
 * republishes any form whose version differs from the running product version.
 * PublishFormsIfNeeded creates a probe item of each message class in the Drafts folder and reads
 * its form version through GetFormVersion. For each mismatch it queues a PublishForm call on the
 * progress dialog, and the dialog runs the queued calls while it is shown. Publishing rebuilds the
 * form from a template path taken from the configuration, stamps it with the product version and
 * registers it in the personal forms library, so the next check finds matching versions.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.Exceptions;
using NORSALIO.Common.Utils;
using NORSALIO.Outlook.Common;
using NORSALIO.Outlook.Main.Config;
using NORSALIO.Platform;
using log4net;
using Microsoft.Office.Interop.Outlook;
using Application=Microsoft.Office.Interop.Outlook.Application;
using Object=System.Object;

namespace NORSALIO.Outlook.Main
{
    /// <summary>
    /// Helper class for publishing new Thru Outlook forms.
    /// Checks if new form version should be published, publishes form if needed.
    /// </summary>
    public class FormPublisher : IFormPublisher, IDisposable
    {
        private static readonly ILog log = LogManager.GetLogger(typeof (FormPublisher));

        /// <summary>
        /// Not readonly because Dispose clears it. PublishFormsIfNeeded and PublishForm both check
        /// it for null first, so after Dispose they do nothing.
        /// </summary>
        private Application app;
        private readonly IConfigurationManager config;
        private readonly IFormPublisherProgressDialog progressDialog;

        /// <summary>
        /// C-tor.
        /// </summary>
        public FormPublisher(Application app, IConfigurationManager config, IFormPublisherProgressDialog progressDialog)
        {
            this.app = app;
            this.config = config;
            this.progressDialog = progressDialog;
        }

        /// <summary>
        /// Check if new form version should be published, publishes form if needed.
        /// </summary>
        public void PublishFormsIfNeeded()
        {
            log.Debug("FormPublisher start");
            try
            {
                if (app != null)
                {
                    MAPIFolder folder = FolderUtils.GetStandardFolder(app, OlDefaultFolders.olFolderDrafts);
                    using (Com.Object(folder))
                    {
                        // The checks only queue work; nothing is published until ExecuteTasks runs
                        // below. The lambda reads the configured template path when it runs, not
                        // when it is queued.
                        if (FormVersionMismatch(folder, OutlookConsts.NORSALIO_ITEM_TYPE))
                            progressDialog.AddTask(() => PublishForm(config.NORSALIOFormPath, OutlookConsts.NORSALIO_FORM_NAME));
                        if (FormVersionMismatch(folder, OutlookConsts.NORSALIO_EDIT_ITEM_TYPE))
                            progressDialog.AddTask(() => PublishForm(config.NORSALIOEditFormPath, OutlookConsts.NORSALIO_EDIT_FORM_NAME));
                    }
                    // The dialog is shown only if at least one task was queued. A task failure is
                    // rethrown from here: a COMException is logged below, and any other exception
                    // leaves this method.
                    progressDialog.ExecuteTasks();
                }
            }
            catch (COMException ex)
            {
                log.Error("FormPublisher error", ex);
            }
            log.Debug("FormPublisher end");
        }

        private static bool FormVersionMismatch(MAPIFolder folder, string messageClass)
        {
            // A null from GetFormVersion never equals the product version, so a form whose version
            // cannot be read counts as a mismatch and is republished.
            return !Product.Version.Equals(GetFormVersion(folder, messageClass));
        }

        /// <summary>
        /// Get version of the form THRU Message or Edit THRU Message
        /// </summary>
        /// <returns> version or null if error occurred </returns>        
        private static string GetFormVersion(MAPIFolder folder, string messageClass)
        {
            try
            {
                Items items = folder.Items;
                using (Com.Object(items))
                {
                    // Adding an item of the custom message class makes Outlook attach the form
                    // registered for that class. That form's description holds the version that
                    // was last published.
                    _MailItem initMailItem = (_MailItem) items.Add(messageClass);
                    using (Com.Object(initMailItem))
                    {
                        if (initMailItem == null)
                        {
                            return null;
                        }
                        try
                        {
                            FormDescription desc = initMailItem.FormDescription;
                            using(Com.Object(desc))
                            {
                                return desc.Version;
                            }
                        }
                        finally
                        {
                            // Closing with discard keeps the probe item out of Drafts, and it runs
                            // even when reading the description throws.
                            initMailItem.Close(OlInspectorClose.olDiscard);
                        }
                    }
                }
            }
            catch (COMException ex)
            {
                log.Error("GetFormVerison failed with HRESULT: " + ex.ErrorCode, ex);
                // Returning the product version makes FormVersionMismatch report no mismatch, so a
                // COM failure here skips publishing for this form.
                return Product.Version;
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Publish form to the personal forms library to override obsolete version.
        /// </summary>
        private void PublishForm(string path, string name)
        {
            if (app != null)
            {
                log.DebugFormat("Start publishing form {0} for version {1}", name, Product.Version);
                _MailItem newItem = (_MailItem) app.CreateItemFromTemplate(path, Missing.Value);
                using (Com.Object(newItem))
                {
                    FormDescription desc = newItem.FormDescription;
                    using (Com.Object(desc))
                    {
                        desc.Name = name;
                        // Writing the product version before publishing is what makes the next
                        // GetFormVersion call match, which stops further republishing.
                        desc.Version = Product.Version;
                        desc.PublishForm(OlFormRegistry.olPersonalRegistry, Missing.Value);
                        log.DebugFormat("Form {0} published, version {1}", name, desc.Version);
                    }
                    newItem.Close(OlInspectorClose.olDiscard);
                }
            }
        }

        public void Dispose()
        {
            // Only drops the reference; nothing else is done with the Application object here.
            app = null;
        }
    }
}
