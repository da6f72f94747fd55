/*
 * Tests DistributionValidator.Validate on a CreateDistributionInfo together with a server key and
 * that server's features. All problems found are reported in the message of one
 * DistributionValidationException. A private message without attachments passes only when the
 * features include PROTECTED_MESSAGE. An invalid recipient address appears in the message only in
 * shortened form.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution;
using NORSALIO.WS;
using NORSALIO.WS.Features;
using Xunit;

namespace NORSALIO.Tests.Distribution
{
    public class DistributionValidatorTests
    {
        private static readonly IServerKey server = ServerKey.Test("thru.example");
        private readonly DistributionValidator validator = new DistributionValidator();

        [Fact]
        public void AllProblemsAreReportedTogether()
        {
            // Four faults in one call: a two-line subject, no To recipient, no attachments and an
            // expiry of yesterday; each must appear in the same exception's message.
            DistributionValidationException e = Assert.Throws<DistributionValidationException>(() =>
                validator.Validate(NewDistribution("two\nlines", new string[0], Yesterday, null), server, ServerFeatures.Empty()));

            Assert.Contains("Subject cannot be of more than one line.", e.Message);
            Assert.Contains("Please enter distribution recipient(s) in the To field.", e.Message);
            Assert.Contains("Please select at least one file or folder for distribution.", e.Message);
            Assert.Contains("Expiration date of the distribution cannot be in the past.", e.Message);
        }

        [Fact]
        public void PrivateMessageReplacesAttachmentsOnlyWhereTheServerSupportsIt()
        {
            ServerFeatures protectedMessages = ServerFeatures.Empty();
            protectedMessages.EnableFeature(ServerFeature.PROTECTED_MESSAGE);
            // Record.Exception returns null when nothing is thrown, so this asserts that
            // validation passes; the same input against empty features must fail.
            Assert.Null(Record.Exception(() =>
                validator.Validate(NewDistribution("note", new[] { "ann@example.com" }, Tomorrow, "secret"), server, protectedMessages)));

            DistributionValidationException e = Assert.Throws<DistributionValidationException>(() =>
                validator.Validate(NewDistribution("note", new[] { "ann@example.com" }, Tomorrow, "secret"), server, ServerFeatures.Empty()));
            Assert.Contains("no longer supports private messages", e.Message);
        }

        [Fact]
        public void InvalidAddressIsListedShortened()
        {
            // Fifty x characters followed by "@example" give a 58-character address with no
            // top-level label; the message must not contain it whole. An attachment is passed so
            // that the address is the problem under test.
            string longInvalid = new string('x', 50) + "@example";
            DistributionValidationException e = Assert.Throws<DistributionValidationException>(() =>
                validator.Validate(NewDistribution("s", new[] { longInvalid }, Tomorrow, null, Attachment()), server, ServerFeatures.Empty()));

            Assert.Contains("The following email addresses are not valid", e.Message);
            Assert.DoesNotContain(longInvalid, e.Message);
        }

        /// <summary>
        /// Built from DateTime.Today plus one day, so the expiry stays in the future whenever the
        /// test runs.
        /// </summary>
        private static UniversalDateTime Tomorrow
        {
            get { return new UniversalDateTime(DateTime.Today.AddDays(1), true); }
        }

        private static UniversalDateTime Yesterday
        {
            get { return new UniversalDateTime(DateTime.Today.AddDays(-1), true); }
        }

        private static IAttachment Attachment()
        {
            return new RemoteAttachment(FileFolderType.File, "report.pdf", 7);
        }

        /// <summary>
        /// Cc and Bcc are empty and the body is "message"; leaving out attachments gives an empty
        /// attachment list.
        /// </summary>
        private static CreateDistributionInfo NewDistribution(string subject, string[] to, UniversalDateTime expire,
            string privateMessage, params IAttachment[] attachments)
        {
            return new CreateDistributionInfo(server,
                new RecipientAddresses(new List<string>(to), new List<string>(), new List<string>()),
                subject, "message", expire, false, null, privateMessage, new List<IAttachment>(attachments), -1);
        }
    }
}
