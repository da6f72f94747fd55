/*
 * Checks an Outlook mail item before distribution: its recipients, its attachments or protected
 * message, its expiration date, and server support for protected messages. Each check throws its
 * own exception. ValidateDistribution runs them in turn, turns the recipient, attachment and
 * expiration failures into bullet lines, and throws one DistributionValidationException holding
 * them all. Recipient checks walk the item with a traverser that feeds a RecipientValidator
 * visitor, and both come from overridable factory methods.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Outlook.Common;
using NORSALIO.Outlook.Main;
using NORSALIO.Outlook.Main.Form;
using NORSALIO.WS;
using NORSALIO.WS.Features;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Distribution
{
    public class DistributionValidator : IDistributionValidator
    {
        private IItemUtils utils;
        private ISafeMailItemPropertyAccessor itemPropertyAccessor;
        private IFeaturesProvider featuresProvider;

        public DistributionValidator(IItemUtils utils, ISafeMailItemPropertyAccessor itemPropertyAccessor, IFeaturesProvider featuresProvider)
        {
            this.utils = utils;
            this.itemPropertyAccessor = itemPropertyAccessor;
            this.featuresProvider = featuresProvider;
        }

        /// <summary>
        /// Throws RecipientsException when any address is too long, when any recipient is
        /// unresolved, or, if checkToFieldEmpty is set, when no To recipient was seen; the
        /// exception carries all three results at once.
        /// </summary>
        public void ValidateRecipients(_MailItem item, bool checkToFieldEmpty)
        {
            IRecipientValidator validator = CreateValidator(item);
            IRecipientsTraverser traverser = CreateTraverser();

            traverser.TraverseRecipients(item, validator);

            bool hasMissingToRecipients = checkToFieldEmpty && !validator.ToRecipientsFound;
            if (hasMissingToRecipients || validator.TooLongEmails.Count > 0 || validator.NotResolvedRecipients.Count > 0)
            {
                throw new RecipientsException(hasMissingToRecipients, validator.TooLongEmails, validator.NotResolvedRecipients);
            }
        }

        protected virtual IRecipientsTraverser CreateTraverser()
        {
            return new RecipientsTraverser(itemPropertyAccessor);
        }

        protected virtual IRecipientValidator CreateValidator(_MailItem item)
        {
            return new RecipientValidator(item, utils);
        }

        public void ValidateAttachmentsAndProtectedMessage(IList<IAttachment> attachments, IFeatured featured)
        {
            // Fails only when the list is empty and the protected-message feature is not provided,
            // so a message with no files but with a protected message passes.
            if (attachments.Count == 0 && !featured.IsProvided(ServerFeature.PROTECTED_MESSAGE))
            {
                throw new AttachmentsEmptyException();
            }
        }

        public void ValidateExpirationDate(_MailItem item)
        {
            DateTime expirationDate = item.ExpiryTime;

            // An item without an expiry holds the OutlookConsts.EMPTY_DATE value, which is checked
            // before the past-date test.
            if (expirationDate.Equals(OutlookConsts.EMPTY_DATE))
            {
                throw new ExpirationDateEmptyException();
            }

            // Only the date part is compared, so any expiry time on today's date is accepted.
            if (expirationDate.Date < DateTime.Today)
            {
                throw new ExpirationDateInThePastException();
            }
        }

        public void ValidateProtectedMsg(IServerKey server, IFeatured providedFeatures)
        {
            // Server features are fetched only when the protected-message feature is provided;
            // otherwise nothing is checked.
            if(providedFeatures.IsProvided(ServerFeature.PROTECTED_MESSAGE))
            {

                ServerFeatures serverFeatures = featuresProvider.GetFeatures(server, false);

                if (!serverFeatures.Supports(ServerFeature.PROTECTED_MESSAGE))
                {
                    throw new DistributionValidationException(FeaturesProcessor.NotSupportsProtectedMessage(server));
                }
            }
        }

        public void ValidateDistribution(IServerKey server, IFeatured featured, _MailItem item, IList<IAttachment> attachments)
        {
            // This check runs first and throws straight out, so an unsupported protected message
            // is reported alone, without the collected errors below.
            ValidateProtectedMsg(server, featured);

            StringBuilder errors = new StringBuilder();

            try
            {
                ValidateRecipients(item, true);
            }
            catch (RecipientsException exception)
            {
                errors.Append(ValidationErrorFormatter.FormatRecipientsError(exception, " - ", "    -- "));
            }

            try
            {
                ValidateAttachmentsAndProtectedMessage(attachments, featured);
            }
            catch (AttachmentsEmptyException)
            {
                // The wording depends on whether the feature is enabled, while the check itself
                // depends on whether it is provided.
                if (featured.IsEnabled(ServerFeature.PROTECTED_MESSAGE))
                    errors.Append(" - Please select at least one file or folder for distribution or specify a private message.\n\n");
                else
                    errors.Append(" - Please select at least one file or folder for distribution.\n\n");
            }

            try
            {
                ValidateExpirationDate(item);
            }
            catch (ExpirationDateEmptyException)
            {
                errors.Append(" - Please specify an expiration date for this distribution.\n\n");
            }
            catch (ExpirationDateInThePastException)
            {
                errors.Append(" - Expiration date of the distribution cannot be in the past. Please correct the expiration date.\n\n");
            }

            // For example, an empty attachment list and a past expiry give two bullet lines after
            // the heading, each followed by a blank line.
            if (errors.Length > 0)
            {
                String error = "Mandatory distribution information is missing or invalid.\n\n" + errors;
                throw new DistributionValidationException(error);
            }
        }
    }
}
