using System.Collections.Generic;
using NORSALIO.ComFacade;
using NORSALIO.ComFacade.Config;
using NORSALIO.Common;
using NORSALIO.Common.Remoting;
using NORSALIO.Tests.Server;
using NORSALIO.WS;
using Xunit;
using DistributionAttachment = NORSALIO.Common.Distribution.IAttachment;
using RemoteAttachment = NORSALIO.Common.Distribution.RemoteAttachment;

namespace NORSALIO.Tests.ComFacade
{
    /// <summary>
    /// Each job of the COM facade, called through the factory the Notes side created.
    /// </summary>
    public class ComFacadeFactoryTests : IClassFixture<FacadeHost>
    {
        private readonly FacadeHost host;

        public ComFacadeFactoryTests(FacadeHost host)
        {
            this.host = host;
        }

        private static List<DistributionAttachment> Remote(params string[] names)
        {
            List<DistributionAttachment> list = new List<DistributionAttachment>();
            for (int i = 0; i < names.Length; i++)
                list.Add(new RemoteAttachment(FileFolderType.File, names[i], i + 1));
            return list;
        }

        [Fact]
        public void AttachmentsProcessorIsFoundByItsIdAndRemovesAndRestores()
        {
            IAttachmentsProcessor processor = host.Factory.GetAttachmentsProcessor();
            ((IAssignableAttachmentsProcessor)processor).SetAttachmentsAndServerKey(Remote("a.txt", "b.txt"), ServerKeys.Default);
            Assert.Same(processor, host.Factory.GetAttachmentsProcessorById(processor.GetId()));

            IAttachment[] attachments = (IAttachment[])processor.GetAttachments();
            Assert.Equal("a.txt", attachments[0].GetDisplayName());
            attachments[0].Remove();
            Assert.Single((IAttachment[])processor.GetAttachments());
            // The state saved before the attachments were set: none.
            processor.RestoreState();
            Assert.Empty((IAttachment[])processor.GetAttachments());
            Assert.Equal(ServerKeys.Serialize(ServerKeys.Default), processor.GetSerializedServerKey());

            host.Factory.RemoveAttachmentsProcessorWithId(processor.GetId());
            Assert.Throws<KeyNotFoundException>(() => host.Factory.GetAttachmentsProcessorById(processor.GetId()));
        }

        [Fact]
        public void SessionInfoNamesTheUserAndTheServer()
        {
            IAttachmentsProcessor processor = host.Factory.GetAttachmentsProcessor();
            string info = processor.GetSessionInfoRetriever().GetUserNameAndServerURL("");
            Assert.Equal(LocalServer.User + " / " + new System.Uri(host.Server.SiteUrl).Authority, info);
        }

        [Fact]
        public void RepositoryGivesTheDefaultExpirationAndTheVersion()
        {
            IConfigurationRepository repository = host.Factory.GetConfigurationRepository();
            Assert.Equal(ComFacadeSettings.DEFAULT_EXPIRATION_INTERVAL, repository.DefaultExpirationInterval);
            Assert.Equal(Product.Version, repository.ProductVersion);
        }

        [Fact]
        public void UnknownFeatureGivesTheDefaultValue()
        {
            string server = ServerKeys.Serialize(ServerKeys.Default);
            Assert.True(host.Factory.GetComServerFeatures().GetFeature(server, 1 << 20, true));
        }
    }
}
