/*
 * Compares an Outlook mail item's recipients with a list of NORSALIORecipientData to find
 * addresses added on the item and known recipients removed from it, and can push known recipients
 * onto the item. One overload pair works on address lists the caller already holds. The other
 * reads addresses per recipient type from the item through the item utilities, which must be set
 * through ItemUtils before those overloads run. All matching goes through EmailEquals, so
 * addresses must match exactly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Common;
using NORSALIO.Outlook.Main.Form;
using NORSALIO.Outlook.Common;
using NORSALIO.WS;

namespace NORSALIO.Outlook.Main {
		public class RecipientsConverter : IRecipientsConverter {

				private IItemUtils itemUtils;
				private ISafeMailItemPropertyAccessor itemPropertyAccessor;

				public IItemUtils ItemUtils {
						set {
								itemUtils = value;
						}
				}

				public RecipientsConverter( ISafeMailItemPropertyAccessor itemPropertyAccessor ) {
						this.itemPropertyAccessor = itemPropertyAccessor;
				}

				/// <summary>
				/// Adds each recipient's Email to the item's recipient collection from the property
				/// accessor and sets its Type; a null list adds nothing.
				/// </summary>
				public void AddRecipients( _MailItem item, IList<NORSALIORecipientData> recipients, int type ) {
						if ( recipients != null ) {
								ISafeRecipients outlookRecipients = itemPropertyAccessor.GetRecipients( item );
								foreach ( NORSALIORecipientData recipient in recipients ) {
										outlookRecipients.Add( recipient.Email ).Type = type;
								}
						}
				}

				/// <summary>
				/// Returns item addresses with no matching recipient, in item order. For example,
				/// item [a, b] and recipients [b, c] give [a]. A null recipient list makes every
				/// item address count as added.
				/// </summary>
				public List<string> GetAddedRecipients( IList<string> recipientsFromItem, IList<NORSALIORecipientData> norsalioRecipients ) {
						if ( norsalioRecipients == null )
								norsalioRecipients = new NORSALIORecipientData[0];

						List<string> result = new List<string>();
						if ( CollectionUtils.Is.NullOrEmptyList( recipientsFromItem ) )
								return result;

						foreach ( string address in recipientsFromItem ) {
								if ( FindRecipient( norsalioRecipients, address ) == null ) {
										result.Add( address );
								}
						}

						return result;
				}

				/// <summary>
				/// Returns a new list of recipients whose Email is in no item address. For example,
				/// item [a, b] and recipients [b, c] give [c]. A null or empty item list makes
				/// every recipient count as removed.
				/// </summary>
				public List<NORSALIORecipientData> GetRemovedRecipients( IList<string> recipientsFromItem, IList<NORSALIORecipientData> norsalioRecipients ) {
						if ( norsalioRecipients == null )
								norsalioRecipients = new NORSALIORecipientData[0];

						List<NORSALIORecipientData> result = new List<NORSALIORecipientData>( norsalioRecipients );
						if ( CollectionUtils.Is.NullOrEmptyList( recipientsFromItem ) ) {
								return result;
						}
						return result.FindAll( delegate( NORSALIORecipientData recipient ) {
							return !Contains( recipientsFromItem, recipient );
						} );
				}

				/// <summary>
				/// Only addresses stored under the given type key are checked, so an item with no
				/// recipients of that type gives an empty result.
				/// </summary>
				public ArrayList GetAddedRecipients( _MailItem item, NORSALIORecipientData[] norsalioRecipients, int type ) {
						if ( norsalioRecipients == null )
								norsalioRecipients = new NORSALIORecipientData[0];
						ArrayList result = new ArrayList();

						IDictionary recipientAddresses = itemUtils.GetRecipientAddresses( item );
						if ( recipientAddresses.Contains( type ) ) {
								IList<string> itemAddresses = ( IList<string> ) recipientAddresses[type];
								foreach ( string address in itemAddresses ) {
										if ( FindRecipient( norsalioRecipients, address ) == null ) {
												result.Add( address );
										}
								}
						}
						return result;
				}

				/// <summary>
				/// A missing type key returns the input array as it is, or an empty one when it is
				/// null, so every recipient counts as removed.
				/// </summary>
				public NORSALIORecipientData[] GetRemovedRecipients( NORSALIORecipientData[] norsalioRecipients, _MailItem item, int type ) {
						if ( norsalioRecipients == null )
								norsalioRecipients = new NORSALIORecipientData[0];

						Dictionary<int, IList<string>> recipientAddresses = itemUtils.GetRecipientAddresses( item );
						if ( recipientAddresses.ContainsKey( type ) ) {
								ArrayList recipientsToDelete = new ArrayList();
								IList<string> addresses = recipientAddresses[type];

								foreach ( NORSALIORecipientData recipient in norsalioRecipients ) {
										if ( !Contains( addresses, recipient ) ) {
												recipientsToDelete.Add( recipient );
										}
								}

								return ( NORSALIORecipientData[] ) recipientsToDelete.ToArray( typeof( NORSALIORecipientData ) );
						} else {
								return norsalioRecipients;
						}
				}

				private bool Contains( IList<string> addresses, NORSALIORecipientData recipient ) {
						foreach ( string esisting in addresses ) {
								if ( EmailEquals( esisting, recipient.Email ) )
										return true;
						}
						return false;
				}

				public NORSALIORecipientData FindRecipient( IList<NORSALIORecipientData> recipients, string address ) {
						foreach ( NORSALIORecipientData rec in recipients ) {
								if ( EmailEquals( rec.Email, address ) )
										return rec;
						}

						return null;
				}


				/// <summary>
				/// Uses plain string.Equals, so differences in case or spacing make addresses
				/// unequal, and a null first address throws.
				/// </summary>
				public bool EmailEquals( string address1, string address2 ) {
						return address1.Equals( address2 );
				}
		}
}
