/*
 * Carries the typed text to handlers and the flags they write back. Valid is true only when none
 * of the empty, too-long or not-valid flags is set, so flags that were never written count as
 * valid.
 */
namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.AddRecipient
{
	public class RecipientAddressChangedEventArgs
	{
		public RecipientAddressChangedEventArgs( string emails )
		{
			this.emails = emails;
		}

		public string Emails
		{
			get { return emails; }
		}

		public bool Valid
		{
			get { return ! empty && ! TooLongEmail && ! notValidEmail; }
		}

		public bool Empty
		{
			set { empty = value; }
		}

		public bool TooLongEmail
		{
			get { return tooLongEmail; }
			set { tooLongEmail = value; }
		}

		public bool NotValidEmail
		{
			set { notValidEmail = value; }
		}

		private string emails;
		private bool empty = false;
		private bool tooLongEmail = false;
		private bool notValidEmail = false;
	}
}
