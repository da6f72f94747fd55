using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Search;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common;
using NORSALIO.Tests.Server;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.Browser
{
    public class BrowsingTests
    {
        /// <summary>
        /// As the browser fills its model from the server: the root navigator shows the server's
        /// root under the model's root, a navigator opens a folder with its contents, and a path
        /// navigator goes to a folder by its path, loading the folders on the way.
        /// </summary>
        [Fact]
        public void ServerFoldersAreBrowsedIntoTheModel()
        {
            using (SignedInService signedIn = new SignedInService())
            {
                NORSALIOFolderData home = signedIn.Home;
                NORSALIOFolderData reports = signedIn.Service.CreateFolder(home.FolderID, "Reports");
                BrowserModel model = new BrowserModel(new HistoryTrackerTests.InlineInvoker());
                ModelUpdaterFactory factory = Factory(model, signedIn);

                factory.GetRootNavigator().UpdateModel();
                THRUFolder root = (THRUFolder) Assert.Single(model.GetChildren(model.Root));
                Assert.Same(root, model.CurrentFolder);
                THRUFolder homeEntry = Assert.IsType<THRUFolder>(Assert.Single(model.GetChildren(root)));
                Assert.Equal(home.FolderID, homeEntry.Data.FolderID);

                factory.GetNavigator(homeEntry).UpdateModel();
                Assert.Same(homeEntry, model.CurrentFolder);
                Assert.Equal(new[] { "Reports" }, Names(model.GetChildren(homeEntry)));

                model.CurrentFolder = root;
                factory.GetPathNavigator(signedIn.Service.GetFolderPath(reports.FolderID)).UpdateModel();
                Assert.Equal(reports.FolderID, ((THRUFolder) model.CurrentFolder).Data.FolderID);
                Assert.True(model.IsDescendantOf(root, model.CurrentFolder));
            }
        }

        /// <summary>
        /// As the explorer's search box runs a search: the results folder lists the server's
        /// folders whose names hold the text, with their count.
        /// </summary>
        [Fact]
        public void SearchFillsTheResultsFolder()
        {
            using (SignedInService signedIn = new SignedInService())
            {
                signedIn.Service.CreateFolder(signedIn.Home.FolderID, "Quarterly Reports");
                signedIn.Service.CreateFolder(signedIn.Home.FolderID, "Minutes");
                BrowserModel model = new BrowserModel(new HistoryTrackerTests.InlineInvoker());
                SearchFolder results = new SearchFolder { SearchString = "report" };

                Factory(model, signedIn).GetSearchFolderLoader(results).UpdateModel();
                Assert.Equal(1, results.FoldersMatched);
                Assert.Equal(new[] { "Quarterly Reports" }, Names(model.GetChildren(results)));
            }
        }

        private static ModelUpdaterFactory Factory(BrowserModel model, SignedInService signedIn)
        {
            ModelUpdaterFactory factory = new ModelUpdaterFactory(model, signedIn.Factory, null, null,
                signedIn.Registry, new FailingUserMessage());
            factory.UseMultithreading = false;
            factory.Server = signedIn.Server;
            return factory;
        }

        private static List<string> Names(ReadOnlyCollection<IModelEntry> entries)
        {
            return new List<IModelEntry>(entries).ConvertAll(entry => entry.Name);
        }

        private class FailingUserMessage : IUserMessage
        {
            public void ShowError(Exception e)
            {
                throw e;
            }

            public void ShowError(string description, Exception e)
            {
                throw e;
            }
        }
    }
}
