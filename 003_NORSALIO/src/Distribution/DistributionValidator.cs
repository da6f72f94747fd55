/*
 * Checks a new distribution, or local changes to an existing one, and throws
 * DistributionValidationException when any check fails. Each check adds text to a shared
 * MessageCollector instead of stopping, so one exception lists every problem, and CheckForErrors
 * runs last to build the final text. Invalid and overlong recipient addresses are gathered first
 * in their own collectors and then added to the main one under a caption. A private message sent
 * to a server without the protected-message feature throws at once, before the later checks run.
 * Subclasses can hook in recipient prevalidation and override the attachments check.
 */
using System;
using System.Collections.Generic;

using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.WS.Features;

namespace NORSALIO.Distribution
{
    public class DistributionValidator : IDistributionValidator
    {
        /// <summary>
        /// CheckForErrors passes this to GetResultedMessage as the caption and passes
        /// SINGLE_MSG_TEMPLATE as the format for each message.
        /// </summary>
        private const string ERROR_MSG_TEMPLATE =
            "Mandatory distribution information is missing or invalid.\n\n{0}";

        private const string SINGLE_MSG_TEMPLATE =
            " - {0}\n\n";

        /// <summary>
        /// The limits stated in these texts must stay in step with the checks: 10 is hard-coded in
        /// ValidatePassword, and the subject limit comes from
        /// DistributionConsts.MAX_SUBJECT_LENGTH.
        /// </summary>
        private const string PASSWORD_IS_TOO_LONG            = "Password cannot be longer than 10 characters.";
        private const string PASSWORD_CONTAINS_NEW_LINE      = "Password cannot be of more than one line.";
        private const string SUBJECT_IS_TOO_LONG             = "Subject cannot be longer than 200 characters.";
        private const string SUBJECT_CONTAINS_NEW_LINE       = "Subject cannot be of more than one line.";
        private const string NOT_VALID_RECIPIENT_ADDRESSES   = "The following email addresses are not valid, please correct the following email addresses:\n{0}";
        private const string TOO_LONG_RECIPIENT_ADDRESSES    = "The following email addresses are too long, please use other addresses for these recipients:\n{0}";
        private const string EMPTY_TO_FIELD                  = "Please enter distribution recipient(s) in the To field.";
        private const string THERE_IS_NO_ATTACHMENTS         = "Please select at least one file or folder for distribution.";
        private const string THERE_IS_NO_ATTACHMENTS_OR_PRIVATE_MESSAGE
                                                             = "Please select at least one file or folder for distribution or specify a private message.";
        private const string SELECT_EXPIRATION_DATE          = "Please specify an expiration date for this distribution.";
        private const string EXPIRATION_DATE_IN_THE_PAST     = "Expiration date of the distribution cannot be in the past. Please correct the expiration date.";

        public void Validate(CreateDistributionInfo createDistributionInfo, IServerKey serverKey, ServerFeatures serverFeatures)
        {
            // All three arguments go to NORSALIOAssert.NotNull before any check runs.
            NORSALIOAssert.NotNull(createDistributionInfo, "createDistributionInfo");
            NORSALIOAssert.NotNull(serverKey, "serverKey");
            NORSALIOAssert.NotNull(serverFeatures, "serverFeatures");

            MessageCollector msgCollector = new MessageCollector();
            
            // The order of these calls sets the order of the messages in the thrown text.
            ValidatePassword(createDistributionInfo.Password, msgCollector);
            ValidateSubject(createDistributionInfo.Subject, msgCollector);
            ValidateRecipients(createDistributionInfo.Recipients, false, msgCollector);
            ValidateAttachmentsAndPrivateMessage(createDistributionInfo, serverKey, serverFeatures, msgCollector);
            // For a new distribution, an empty To field and a past expiry date are both errors.
            ValidateExpirationDate(createDistributionInfo.Expire, false, msgCollector);

            CheckForErrors(msgCollector);
        }

        public void Validate(LocalModificationsInfo localModificationsInfo)
        {
            NORSALIOAssert.NotNull(localModificationsInfo, "localModificationsInfo");

            MessageCollector msgCollector = new MessageCollector();

            // For local changes only the added recipients and the new expiry are checked. An empty
            // To field and a past date are allowed here, but a null date still adds a message.
            ValidateRecipients(localModificationsInfo.AddedRecipients, true, msgCollector);
            ValidateExpirationDate(localModificationsInfo.ExpiredDate, true, msgCollector);

            CheckForErrors(msgCollector);
        }

        private static void ValidatePassword(string password, MessageCollector msgCollector)
        {
            // A null password passes. A 12-character password adds one message, and a second if it
            // also holds a newline.
            if (password!= null && password.Length > 10)
                    msgCollector.AddMessage(PASSWORD_IS_TOO_LONG);

            if (IsContainNewLine(password))
                msgCollector.AddMessage(PASSWORD_CONTAINS_NEW_LINE);
        }

        private static void ValidateSubject(string subject, MessageCollector msgCollector)
        {
            if (subject != null && subject.Length > Common.Distribution.DistributionConsts.MAX_SUBJECT_LENGTH)
                msgCollector.AddMessage(SUBJECT_IS_TOO_LONG);

            if (IsContainNewLine(subject))
                msgCollector.AddMessage(SUBJECT_CONTAINS_NEW_LINE);
        }

        private static bool IsContainNewLine(string str)
        {
            // Only "\n" is searched for, so a lone "\r" does not count as a new line.
            return str != null && str.Contains("\n");
        }

        private static void ValidateExpirationDate(UniversalDateTime expDate, bool canBeInPast, MessageCollector msgCollector)
        {
            if (expDate == null)
            {
                msgCollector.AddMessage(SELECT_EXPIRATION_DATE);
            }
            else if (!canBeInPast && expDate.Before(UniversalDateTime.Local(DateTime.Today)))
            {
                msgCollector.AddMessage(EXPIRATION_DATE_IN_THE_PAST);
            }
        }

        protected virtual void ValidateAttachmentsAndPrivateMessage(
                CreateDistributionInfo createDistributionInfo, IServerKey serverKey, ServerFeatures serverFeatures,
                MessageCollector msgCollector)
        {
            bool canSendPrivateMessages = serverFeatures.Supports(ServerFeature.PROTECTED_MESSAGE);
            bool existsPrivateMessage = !Common.CollectionUtils.Is.NullOrEmpty(createDistributionInfo.SecureMsg);

            // This throws only when a private message exists and the server cannot send one. With
            // no private message, or with a server that supports one, the code goes on.
            if (!(canSendPrivateMessages || !existsPrivateMessage))
            {
                throw new DistributionValidationException(
                        FeaturesProcessor.NotSupportsProtectedMessage(serverKey)
                    );
            }

            // With no attachments, a server that supports private messages accepts one in their
            // place. Otherwise attachments are required, since any private message was already
            // rejected above.
            if (Common.CollectionUtils.Is.NullOrEmpty(createDistributionInfo.Attachments))
            {
                if (canSendPrivateMessages)
                {
                    if (!existsPrivateMessage)
                    { msgCollector.AddMessage(THERE_IS_NO_ATTACHMENTS_OR_PRIVATE_MESSAGE); }
                }
                else
                {
                    msgCollector.AddMessage(THERE_IS_NO_ATTACHMENTS);
                }
            }
        }

        private void ValidateRecipients(RecipientAddresses recipients, bool allowEmptyToField, MessageCollector msgCollector)
        {
            // The hook runs first, so messages a subclass adds come before the built-in ones.
            PrevalidateRecipients(recipients, allowEmptyToField, msgCollector);

            if (!allowEmptyToField && Common.CollectionUtils.Is.NullOrEmpty(recipients.To))
            {
                msgCollector.AddMessage(EMPTY_TO_FIELD);
            }

            // Check emails validity.
            MessageCollector notValidEmails = new MessageCollector();

            CheckAddressesValidity(recipients.To, notValidEmails);
            CheckAddressesValidity(recipients.Cc, notValidEmails);
            CheckAddressesValidity(recipients.Bcc, notValidEmails);

            AddCollector(msgCollector, notValidEmails, NOT_VALID_RECIPIENT_ADDRESSES);

            // Check emails length.
            MessageCollector tooLongAddresses = new MessageCollector();

            CheckAddressesLength(recipients.To, tooLongAddresses);
            CheckAddressesLength(recipients.Cc, tooLongAddresses);
            CheckAddressesLength(recipients.Bcc, tooLongAddresses);

            AddCollector(msgCollector, tooLongAddresses, TOO_LONG_RECIPIENT_ADDRESSES);
        }

        protected virtual void PrevalidateRecipients(RecipientAddresses recipients, bool allowEmptyToField, MessageCollector msgCollector)
        {
        }

        protected static void AddCollector(MessageCollector parentCollector, MessageCollector childCollector, string caption)
        {
            if (childCollector.HasMessages)
            {
                // Each child message becomes a line such as   -- "name", and the whole captioned
                // block is added to the parent as one message.
                string messages = childCollector.GetResultedMessage(caption, "   -- \"{0}\"\n");
                parentCollector.AddMessage(messages);
            }
        }

        private static void CheckAddressesValidity(IList<string> addresses, MessageCollector notValidEmails)
        {
            foreach (string email in addresses)
            {
                if (!EmailValidator.IsValid(email))
                    notValidEmails.AddMessage(Common.StringUtils.Cut.WithDots(email, 40));
            }
        }

        private static void CheckAddressesLength(IList<string> addresses, MessageCollector tooLongAddresses)
        {
            foreach (string email in addresses)
            {
                // The length limit comes from DistributionConsts.MAX_RECIPIENT_ADDRESS_LENGTH.
                if (email.Length > Common.Distribution.DistributionConsts.MAX_RECIPIENT_ADDRESS_LENGTH)
                    tooLongAddresses.AddMessage(Common.StringUtils.Cut.WithDots(email, 40));
            }
        }

        private static void CheckForErrors(MessageCollector msgCollector)
        {
            if (msgCollector.HasMessages)
            {
                string result = msgCollector.GetResultedMessage(ERROR_MSG_TEMPLATE, SINGLE_MSG_TEMPLATE);
                // A recipient block ends with "\n", and wrapping it in " - {0}\n\n" leaves three
                // newlines. This collapses them into a single blank line.
                result = result.Replace("\n\n\n", "\n\n");
                throw new DistributionValidationException(result);
            }
        }

    }
} // namespace
