/*
 * Shared constants for the Outlook add-in: recipient type codes, folder and message classes, form
 * names, toolbar and menu names, and the names of custom properties.
 */
using System;

namespace NORSALIO.Outlook.Main
{
    public class OutlookConsts
    {
        public static readonly DateTime EMPTY_DATE = new DateTime(4501, 1, 1, 0, 0, 0);

        /// <summary>
        /// These match the OlMailRecipientType values that Outlook uses for To, CC and BCC.
        /// </summary>
        public const int TO_RECIPIENT_TYPE = 1;
        public const int CC_RECIPIENT_TYPE = 2;
        public const int BCC_RECIPIENT_TYPE = 3;

        public static readonly string OUTLOOK_WINDOW_CLASS = "rctrl_renwnd32";

        /// <summary>
        /// IPF.Note is a folder class. The IPM.Note values below are message classes of items.
        /// </summary>
        public const string IPF_NOTE = "IPF.Note";
        public const string NORSALIO_FORM_NAME = "THRU Message";
        public const string MAIL_ITEM_TYPE = "IPM.Note";
        /// <summary>
        /// The message class is "IPM.Note." followed by the form name. It must stay in step with
        /// NORSALIO_FORM_NAME, because FormPublisher creates items of this class to read the
        /// published form's version.
        /// </summary>
        public const string NORSALIO_ITEM_TYPE = "IPM.Note.THRU Message";

        public const string NORSALIO_EDIT_FORM_NAME = "Edit THRU Message";
        /// <summary>
        /// Built from NORSALIO_EDIT_FORM_NAME in the same way as NORSALIO_ITEM_TYPE. FormPublisher
        /// uses it to probe the edit form's version, so the two constants must change together.
        /// </summary>
        public const string NORSALIO_EDIT_ITEM_TYPE = "IPM.Note.Edit THRU Message";

        public static readonly string INSPECTOR_TOOLBAR_NAME = "Thru.";
        public static readonly string INSPECTOR_FORMATTING_TOOLBAR_NAME = "Thru. Formatting";
        public static readonly string INSPECTOR_MENU_NAME = "Thru. Main Menu";
        /// <summary>
        /// Has the same name as the inspector toolbar.
        /// </summary>
        public static readonly string EXPLORER_TOOLBAR_NAME = "Thru.";

        public const string COLLECTED_PROP = "collected";
        public const string NOTIFY_TEXT_PROP = "notification";
        public const string PASSWD_PROP = "password";
        public const string NOTIFY_COLLECT_PROP = "notifyCollect";
        public const string ID_PROP = "distid";
        public const string OWNER_ID_PROP = "ownerid";
        public const string STATUS_PROP = "distributionStatus";

        public const string PROTECTED_MSG_PROP = "ProtectedMessage";
        public const string FEATURES_PROP = "serverFeatures";
        public const string ASSOCIATED_FOLDER_ID_PROP = "AssociatedFolder";
        public const string OPENED_ON_ERROR_PROP = "OpenedOnError";

        public const string DEFAULT_MY_DISTRIB_FOLDER_NAME = "Sent THRU";
    }
}
