/*
 * Drives an IAddRecipientPanel. It parses and validates the panel's text on every change and
 * raises RecipientsAdded when the panel closes with OK. Init must be called before ShowForm or
 * Dispose, because both use the panel it stores. The parsed list is kept in recipientEmails
 * between the change event and the close event. As a result, RecipientsAdded carries the list from
 * the last edit, or null if that edit left the field blank.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Distribution;
using RecipientType = NORSALIO.Distribution.RecipientUtils.RecipientType;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.AddRecipient
{
	public class AddRecipientsController : IAddRecipientsController
	{
		public event Action< RecipientsAddedEventArgs > RecipientsAdded;

		public void Init( IAddRecipientPanel panel )
		{
			addRecipientPanel = panel;
			addRecipientPanel.RecipientAddressChanged += OnRecipientAddressChanged;
			addRecipientPanel.PanelClosed += OnPanelClosed;
		}

		public void ShowForm( RecipientType type, System.Drawing.Point panelPosition, int width )
		{
			addRecipientPanel.Location = panelPosition;
			addRecipientPanel.PanelWidth = width;
			addRecipientPanel.RecipientType = type;
			addRecipientPanel.Show();
		}

		private void OnPanelClosed( DialogResult result )
		{
			if( result == DialogResult.OK )
			{
				// recipientEmails is null when the last text was blank or held only separators.
				Fire.Event( RecipientsAdded, new RecipientsAddedEventArgs( recipientEmails ) );
			}
		}

		private void OnRecipientAddressChanged( RecipientAddressChangedEventArgs args )
		{
			// Text made only of whitespace counts as empty, just like null or "".
			if( CollectionUtils.Is.NullOrEmpty( args.Emails ) || args.Emails.Trim() == "" )
			{
				args.Empty = true;
				recipientEmails = null;
			}
			else
			{
				List< string > emails = GetEmailsList( args );
				// Text made only of separators, such as ";,", splits into nothing and is treated
				// as empty.
				if( emails.Count == 0 )
				{
					args.Empty = true;
					recipientEmails = null;
				}
				else
				{
					// The flags are combined over all addresses, so one long or malformed entry
					// marks the whole input as not valid. The list is still stored either way.
					bool tooLongEmail = false;
					bool notValidEmail = false;
					foreach( string email in emails )
					{
						if( TooLongEmail( email ) )
							tooLongEmail = true;
						if( ! IsValidEmail( email ) )
							notValidEmail = true;
					}
					args.Empty = false;
					args.NotValidEmail = notValidEmail;
					args.TooLongEmail = tooLongEmail;
					recipientEmails = emails;
				}
			}
		}

		private static List< string > GetEmailsList( RecipientAddressChangedEventArgs args )
		{
			char[] charSeparators = new char[] { ';', ',' };
			string[] emailsArray = args.Emails.Split( charSeparators, StringSplitOptions.RemoveEmptyEntries );
			List< string > emailsList = new List< string >( emailsArray );

			Regex regex = new Regex( @"[^<>@]*<(.*)>\s*$", RegexOptions.RightToLeft );
			MatchEvaluator hrefEvaluator = new MatchEvaluator( MatchedEmail );

			emailsList = emailsList.ConvertAll( delegate( string str )
			{
				if( regex.IsMatch( str ) )
					return regex.Replace( str, hrefEvaluator );
				else
					return str.Trim();
			} );

			// Drops entries that came out empty, such as a blank piece between two separators or a
			// bare "<>".
			emailsList.RemoveAll( delegate( string match ) { return match == string.Empty; } );

			return RecipientAddresses.FilterDuplicates( emailsList );
		}

		private static string MatchedEmail( System.Text.RegularExpressions.Match m )
		{
			// Any empty result returned here is removed later by the RemoveAll step.
			if( m.Groups.Count < 2 )
				return "";
			else
				return m.Groups[ 1 ].Value.Trim();
		}


		private static bool TooLongEmail( string email )
		{
			// The limit is exclusive, so an address exactly at the maximum length is accepted.
			return email.Length > NORSALIO.Common.Distribution.DistributionConsts.MAX_RECIPIENT_ADDRESS_LENGTH;
		}

		private static bool IsValidEmail( string email )
		{
			return ! CollectionUtils.Is.NullOrEmpty( email ) && EmailValidator.IsValid( email );
		}

		/// <summary>
		/// Unsubscribes from the panel before disposing it, so no handler runs on a disposed panel.
		/// </summary>
		public void Dispose()
		{
			addRecipientPanel.PanelClosed -= OnPanelClosed;
			addRecipientPanel.RecipientAddressChanged -= OnRecipientAddressChanged;
			addRecipientPanel.Dispose();
		}

		public class RecipientsAddedEventArgs
		{
			public RecipientsAddedEventArgs( List< string > addedRecipients )
			{
				this.addedRecipients = addedRecipients;
			}

			public List< string > AddedRecipients
			{
				get { return addedRecipients; }
			}

			private List< string > addedRecipients;
		}
		private IAddRecipientPanel addRecipientPanel;
		private List< string > recipientEmails;
	}
}
