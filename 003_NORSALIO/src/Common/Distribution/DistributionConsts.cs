/*
 * Holds shared limits and fixed texts for distribution: maximum lengths for the subject, recipient
 * address and message body, notification labels, a fallback subject, scheme prefixes, form file
 * names and the default outbox folder name.
 */
namespace NORSALIO.Common.Distribution 
{
	public class DistributionConsts
	{
		public const int    MAX_SUBJECT_LENGTH     = 200;
		public const int    MAX_RECIPIENT_ADDRESS_LENGTH = 100;
		public const int    MAX_MESSAGE_BODY_LENGTH = 7000;

		public const string NOTIFICATION_ON_TEXT   = "Notify me when the file(s) have been collected";
		public const string NOTIFICATION_OFF_TEXT  = "Turned off";

		public const string EMPTY_SUBJECT          = "Untitled";

		public const string THRU_SCHEMA            = "https://";
		public const string TICKET_SCHEMA          = "http://";

		public const string PROXY_SCHEMA           = "http://";

		public const string NORSALIO_FORM_FILENAME      = "THRUForm.oft";
		public const string NORSALIO_EDIT_FORM_FILENAME = "THRUEditForm.oft";

		public const string DEFAULT_OUTBOX_FOLDER_NAME = "Outbox";
	}
}
