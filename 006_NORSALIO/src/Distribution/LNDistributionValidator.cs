/*
 * Adds a length limit on the private message on top of the base attachment and message checks.
 */
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.WS.Features;

namespace NORSALIO.Distribution
{
    public class LNDistributionValidator : DistributionValidator
    {
        private const int                   PRIVATE_MESSAGE_MAX_LENGTH        = 32000;
        private const string                PRIVATE_MESSAGE_IS_TO_LONG        = "Private message is too long ({0} characters). Please shorten the private message by {1} character{2}.";
        
        protected override void ValidateAttachmentsAndPrivateMessage(CreateDistributionInfo createDistributionInfo, IServerKey serverKey, ServerFeatures serverFeatures, MessageCollector msgCollector)
        {
            string secureMessage = createDistributionInfo.SecureMsg;
            // The limit is inclusive, so 32000 characters pass. For 32005 the message reads "too
            // long (32005 characters). Please shorten the private message by 5 characters."; for
            // 32001 it says "1 character".
            if(!Is.NullOrEmpty(secureMessage) && secureMessage.Length > PRIVATE_MESSAGE_MAX_LENGTH)
            {
                int excessCharacters = secureMessage.Length - PRIVATE_MESSAGE_MAX_LENGTH;
                msgCollector.AddMessage(string.Format(PRIVATE_MESSAGE_IS_TO_LONG, secureMessage.Length, excessCharacters, GetMessageEndingForNumber(excessCharacters)));
            }
            // The base checks run whether or not the length message was added, so all problems are
            // collected together.
            base.ValidateAttachmentsAndPrivateMessage(createDistributionInfo, serverKey, serverFeatures, msgCollector);
        }

        private static string GetMessageEndingForNumber(int numberOfCharacters)
        {
            if (numberOfCharacters > 1)
                return "s";
            return "";
        }
    }
}
