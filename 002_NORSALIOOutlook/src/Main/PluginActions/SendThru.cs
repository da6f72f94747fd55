/*
 * Sends a composed distribution. It binds the item to a server, validates it, filters unsupported
 * attachments with the user's consent and offers a spelling check. It then saves attachments,
 * marks the item SENDING, moves it to the THRU folder, closes the inspector and asks the creator
 * for the distribution. Each failed check returns early with its message already shown. If
 * building or creating the distribution fails, GetItemBack marks the item EDITED, moves it to
 * Drafts and reopens it, and an error is shown only when it is not of a known kind.
 */
namespace NORSALIO.Outlook.Main.PluginActions
{
	using System;
	using System.Windows.Forms;
	using Microsoft.Office.Interop.Outlook;
	using Microsoft.Office.Interop.Word;
	using log4net;
	using NORSALIO.Common;
	using NORSALIO.Common.GUI.Actions;
	using NORSALIO.Platform;
	using NORSALIO.Outlook.Main.Form;
	using NORSALIO.Outlook.Main.Form.Filters;
	using IMessageFilter = NORSALIO.Outlook.Main.Form.Filters.IMessageFilter;
	using NORSALIO.Outlook.Common;
	using NORSALIO.Outlook.Main.Config;
	using NORSALIO.WS;
	using NORSALIO.WS.Exceptions;
	using NORSALIO.Distribution;
	using NORSALIO.Distribution.Manager;
	
	public class SendThru: BaseArgAction<ITHRUInspectorProcessor>, IThruProcessorAction
	{
		private IItemUtils					itemUtils;
		private IFTHInspectorProcessorUtils	processorUtils;
		private IDistributionValidator 		validator;
		private IDistributionCreator 		creator;
		private IUserMessage				userMessage;
		private IConfigurationManager		config;
		
		private static readonly ILog		log = LogManager.GetLogger(typeof(SendThru));
		
		public SendThru(IItemUtils itemUtils, IFTHInspectorProcessorUtils processorUtils, 
						IDistributionValidator validator, IDistributionCreator creator, 
						IUserMessage userMessage, IConfigurationManager config)
		{
			this.itemUtils = itemUtils;
			this.processorUtils = processorUtils;
			this.validator = validator;
			this.creator = creator;
			this.userMessage = userMessage;
			this.config = config;
		}

		protected override void	PerformAction(ITHRUInspectorProcessor processor)
		{
			try
			{
				log.Debug("Binding distro to server"); 
				processorUtils.BindDistributionToServer(processor.Item);
				// Validation runs first and the filter runs only if validation passes. Both report
				// to the user themselves, so a failure just ends the send.
				if (ProblemsInDistro(processor))
					return;
				if (!CheckGrammar(processor.Inspector))
					return;
				
				log.Debug("Saving attachments");
				itemUtils.SaveAttachments(processor.Item, processor.Attachments);
				log.Debug("Setting distro status");
				processorUtils.SetDistributionStatus(processor.Item, NORSALIOItemStatus.SENDING);															
				log.Debug("Saving item");
				processor.Item.Save();
				// Holds the original item until the move succeeds, so GetItemBack receives
				// whichever copy last existed.
				var movedItem = processor.Item;
				try
				{
					CreateDistributionInfo content = processorUtils.CreateDistributionInfo(movedItem);
					log.Debug("Moving item to Sent THRU");
					movedItem = itemUtils.MoveToTHRUFolder(movedItem);
					// The content sent to the creator carries the entry id of the moved item
					// rather than the draft's.
					content.EntryId = movedItem.EntryID;
					log.Debug("Closing inspector");
					processor.CloseInspector(OlInspectorClose.olSave);
					log.Debug("Before remote call");
					creator.CreateDistribution(content);
					log.Debug("After remote call");
				}
				catch (System.Exception ex)
				{
					log.Debug("Create failed", ex);
					GetItemBack(movedItem);
					// These kinds end the send without another message once the item is back in
					// Drafts.
					if (ex is ServerChangedException
					    || ex is UserNotLoggedInException
					    || NORSALIO.Outlook.Common.ExceptionIs.Abort(ex)
					    || NORSALIO.Outlook.Common.ExceptionIs.Security_AccessDenied(ex)) {
						log.Debug("End of send thru use case"); 
						return;
					}
					else
						Show.Error(ex);
				}
			}
			catch (ServerChangedException ex)
			{
				// Reached for server changes raised before the inner block, such as during
				// binding. The warning is built from the processor's attachments.
				Show.Warn(ex.DistributionPostingInterrupted(processor.Attachments));
			}
			catch (System.Exception ex)
			{
				userMessage.ShowError(ex);
			}
		}
		
		private bool	CheckGrammar(Microsoft.Office.Interop.Outlook.Inspector inspector)
		{
			try
			{
				log.Debug("Checking grammar");
				// Spelling is checked only with the Word editor and only when enabled in the
				// configuration. Otherwise, and on any error below, sending goes ahead.
				if (inspector.EditorType == OlEditorType.olEditorWord 	&& config.SpellcheckEnabled)
				{
					var document = inspector.WordEditor as Document;
					using (Platform.Com.Object(document))
					{
						if (document != null)
						{
							object missing = Type.Missing;
							// Each of the twelve optional COM parameters is passed as
							// Type.Missing, so Word uses its defaults.
							document.CheckSpelling(ref missing, ref missing, ref missing, ref missing, ref missing,
													ref missing, ref missing, ref missing, ref missing, ref missing, 
													ref missing, ref missing);
							// Errors still present after the check are read as an unfinished
							// check, which the user must confirm with Yes.
							if (document.SpellingErrors.Count > 0)
								return ConfirmSend();
						}
					}
				}
				return true;
			}
			catch (System.Exception ex)
			{
				log.Debug("Error checking spelling", ex);
				return true;
			}
		}
		
		private static bool 	ConfirmSend()
		{
			return Show.Confirm("The spelling check was stopped before it finished. Do you want to send anyway?",
							MessageBoxIcon.Exclamation) == DialogResult.Yes;
		}
		
		private bool	ProblemsInDistro(ITHRUInspectorProcessor processor)
		{
			var problems = !IsDistributionValid(processor) || !ApplyFilter(processor);
			log.DebugFormat("Distro contains problems {0}",  problems);
			return problems;
		}

		private static bool	ApplyFilter(ITHRUInspectorProcessor processor)
		{
			if (processor.MessageFilter.HasSomethingToFilter())
			{
				processor.MessageFilter.Filter();
				log.Debug("Filtering OK");
				// Any answer but Yes, including Cancel after a dialog failure, stops the send
				// after the filter has already changed the message.
				if (AskUserIfHeWantsToSend(processor.MessageFilter) != DialogResult.Yes)
					return false;
			}
			return true;
		}
		
		private void	GetItemBack(_MailItem itemWithError)
		{
			try
			{
				log.Debug("Setting diatro status");
				processorUtils.SetDistributionStatus(itemWithError, NORSALIOItemStatus.EDITED);
				log.Debug("Moving item back into drafts");
				var item = itemUtils.MoveToDrafts(itemWithError);
				log.Debug("Display item");
				item.Display(false);
			}
			catch (System.Exception ex)
			{
				userMessage.ShowError(ex);
			}
		}

		private static DialogResult AskUserIfHeWantsToSend(IMessageFilter filter)
		{
			try
			{
				const string messageTemplate = @"Standard local file attachments detected.

The message contains {0}.

Standard local file attachments are not supported,
so they were automatically removed from the distribution.
This may have changed appearance of the distribution's message.

Do you want to continue sending this distribution?";
				
				return Show.Confirm(string.Format(messageTemplate, filter.Filtered), MessageBoxIcon.Warning);
			}			
			catch (System.Exception ex)
			{
				// A failing dialog yields Cancel, which ApplyFilter treats as a refusal.
				log.Debug("This error sometimes occurs in IE5 under OfficeXP", ex);
				return DialogResult.Cancel;
			}
		}
		
		private bool	IsDistributionValid(ITHRUInspectorProcessor processor)
		{
			try
			{
				try
				{
					// A failed save is shown as an exclamation and stops the send before
					// recipients are resolved.
					processor.Item.Save();
				}
				catch (System.Exception ex)
				{
					Show.Exclamation(ex.Message, "Microsoft Office Outlook");
					return false;
				}
				
				if (!itemUtils.ResolveRecipients(processor.Item, true))
					return false;
							
				// Saved again after recipient resolution, before validation reads the item.
				processor.Item.Save();

				// Invalid distributions are reported by exception. The catches below turn each
				// into false, showing an error or a warning, or nothing for a missing login.
				validator.ValidateDistribution(processor.DistributionServer, processor.Features, processor.Item, processor.Attachments);

				return true;
			}
			catch (DistributionValidationException ex)
			{
				Show.Error(ex);
				return false;
			}
			catch (UserNotLoggedInException)
			{
				return false;
			}
			catch (ServerChangedException ex)
			{
				Show.Warn(ex.DistributionPostingInterrupted(processor.Attachments));
				return false;
			}
			catch (System.Exception ex)
			{
				userMessage.ShowError(ex);
				return false;
			}
		}
	}
}
