/*
 * Sorts an Outlook inspector into an InspectorType. Word-editor inspectors on versions before
 * OL2003 are UNSUPPORTED, and so is any current item that is not a MailItem. A MailItem goes
 * through a chain of ItemIs tests, and the first test that matches decides the type.
 */
#region

using System;
using NORSALIO.Outlook.MyDistrib.Folder;
using NORSALIO.Platform;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using _Inspectors=Microsoft.Office.Interop.Outlook.Inspectors;

#endregion

namespace NORSALIO.Outlook.Main.Form
{
    internal class GetInspector
    {
        public static InspectorType Type(_Inspector inspector, OLVersion olVersion)
        {
            if (UnsupportedInspector(inspector, olVersion))
            {
                return InspectorType.UNSUPPORTED;
            }
            object item = inspector.CurrentItem;
            // The using block disposes the Com.Object wrapper around the item on every return
            // path, including the MailItem branch.
            using (Com.Object(item))
            {
                if (item is MailItem)
                {
                    return GetMailProcessorType((MailItem)item);
                }
                return InspectorType.UNSUPPORTED;
            }
        }

        /// <summary>
        /// The THRU_NEW and THRU_EDIT tests run before the mail tests, so an item that would pass
        /// both gets a THRU type. Mail and DerivedFromMail both map to MAIL.
        /// </summary>
        private static InspectorType GetMailProcessorType(MailItem item)
        {
            if (ItemIs.NewThru(item))
            {
                return InspectorType.THRU_NEW;
            }
            if (ItemIs.EditThru(item))
            {
                return InspectorType.THRU_EDIT;
            }
            if (ItemIs.Mail(item))
            {
                return InspectorType.MAIL;
            }
            if (ItemIs.DerivedFromMail(item))
            {
                return InspectorType.MAIL;
            }
            return InspectorType.UNSUPPORTED;
        }

        private static bool UnsupportedInspector(_Inspector inspector, OLVersion olVersion)
        {
            // True only for the Word editor on a version below OL2003. For example, Word on OL2003
            // itself passes this check.
            return inspector.EditorType == OlEditorType.olEditorWord &&
                olVersion < OLVersion.OL2003;
        }
    }
}
