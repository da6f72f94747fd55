using System;
using System.Collections.Generic;
using NORSALIO.Browser.Model.Updater;
using NORSALIO.WS;
using System.ComponentModel;
using NORSALIO.Common.Utils;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Model.FS;
using NORSALIO.Browser.Model.Search;
using NORSALIO.Browser.Model.Custom;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.WS.Exceptions;
using NORSALIO.Common;

namespace NORSALIO.Browser.Model
{
    /// <summary>
    /// This class provides all kinds of model updaters that can be used to navigate and load folders in the model.
    /// </summary>
    public class ModelUpdaterFactory : IModelUpdaterFactory
    {
        private IModelUpdate model;
        private IFTHWebServiceFactory serviceFactory;
        private ISynchronizeInvoke invoker;
        private IFSService fsService;
        private ICPRegistry cpRegistry;
        private IUserMessage userMessage;

        private IServerKey server = ServerKeys.Default;

        private bool useMultithreading = true;
        private bool supportsFSBrowsing = false;
        private bool supportsSearchFolder = false;
        private bool rootAllwaysPresent = false;

        public ModelUpdaterFactory(IModelUpdate modelUpdate, IFTHWebServiceFactory factory, ISynchronizeInvoke invoke, IFSService fsService, ICPRegistry cpRegistry, IUserMessage userMessage)
        {
            this.userMessage = userMessage;
            this.model = modelUpdate;
            this.serviceFactory = factory;
            this.invoker = invoke;
            this.fsService = fsService;
            this.cpRegistry = cpRegistry;
        }

        /// <summary>
        /// Set the updater asynchronous
        /// </summary>
        /// <value>be updater asynchronous?</value>
        public bool UseMultithreading
        {
            set { this.useMultithreading = value; }
        }

        public bool SupportsFSBrowsing
        {
            set { this.supportsFSBrowsing = value; }
        }

        public bool SupportsSearchFolder
        {
            set { supportsSearchFolder = value; }
        }

        public bool RootAllwaysPresent
        {
            set { rootAllwaysPresent = value; }
        }

        /// <summary>
        /// Specify the server this updater should work with.
        /// </summary>
        public IServerKey Server
        {
            get { return server; }
            set { server = value; }
        }

        /// <summary>
        /// Give you navigator for root
        /// </summary>
        /// <returns>navigator for root folder</returns>
        public IModelUpdater GetRootNavigator()
        {
            return DecorateUpdater(new CompositeModelUpdater(RootLoaders(), model.Root));
        }

        /// <summary>
        /// Give you navigator for given folder. This navigator can navigate folder subtree down from the given folder
        /// </summary>
        /// <param name="folder">the root of the subtree</param>
        /// <returns>navigator for the given folder</returns>
        public IModelUpdater GetNavigator(IFolder folder)
        {
            return DecorateUpdater(SelectUpdater(
                folder,
                THRUNavigator,
                FSNavigator,
                SearchNavigator,
                customFolder => customFolder.Extension.ModelUpdaterFactory.GetNavigator(model, customFolder, WebService)
                ));
        }

        public IModelUpdater GetSearchResultNavigator(THRUFolderKey folderKey)
        {
            return DecorateUpdater(new SearchResultNavigator(this.WebService, this.model, folderKey));
        }


        /// <summary>
        /// Give loader for the loading files and subfolders in the folder
        /// </summary>
        /// <param name="folder">Folder, in whitch we want load all subitems</param>
        /// <returns>loader for subitems of specified folder</returns>
        public IModelUpdater GetFolderLoader(IFolder folder)
        {
            return DecorateUpdater(SelectUpdater(
                folder,
                THRULoader,
                FSLoader,
                SearchLoader,
                customFolder => customFolder.Extension.ModelUpdaterFactory.GetLoader(model, customFolder, WebService)
                ));
        }

        /// <summary>
        /// Give you pair loader (refresher) for folder and its expanded subfolders
        /// </summary>
        /// <param name="folder">the folder to be refreshed</param>
        /// <param name="expandedFolders">expanded subfolders that should be refreshed</param>
        /// <returns>updater for refresh of folder and its expanded subfolders</returns>
        public IModelUpdater GetRefresher(IFolder folder, IList<IFolder> expandedFolders)
        {
            return DecorateUpdater(SelectUpdater(
                folder,
                expandedFolders,
                THRURefresher,
                FSRefresher,
                SearchRefresher,
                customFolder => new CustomRefresher(customFolder.Extension.ModelUpdaterFactory.GetRefresher(model, customFolder, WebService))
                ));
        }

        public IModelUpdater GetSearchFolderLoader(SearchFolder folder)
        {
            return DecorateUpdater(new SearchFolderLoader(WebService, model, folder));
        }


        /// <summary>
        /// Gives you updater for given path
        /// gives folder on given path and
        /// retreives all subfolders and files in the folder on the path
        /// </summary>
        /// <param name="path">path, -> entry in this path has to be loaded</param>
        public IModelUpdater GetPathNavigator(string path)
        {
            return DecorateUpdater(new THRUPathNavigator(this.WebService, model, path));
        }

        // **************************************************
        // ** Creates modelupdater for the root of the tree
        // **************************************************
        #region Root the tree stuff
        private List<IModelUpdater> RootLoaders()
        {
            List<IModelUpdater> result = new List<IModelUpdater>();

            // The cleaner is added first so the model is emptied before any root loader adds
            // entries to it.
            result.Add(new ModelCleaner(this.model));

            // Built before the file-system check because that branch has to change its
            // ChangeCurrentFolder flag.
            THRUNavigator thruRoot = THRU.THRUNavigator.RootNavigator(model, this.WebService, cpRegistry.GetActualServer, rootAllwaysPresent);

            if (supportsFSBrowsing)
            {
                FSObjectsLoader fsLoader = new FSObjectsLoader(model, model.Root.Key, new FSNavigatingStrategy(FSService));
                result.Add(fsLoader);

                // With file-system entries loaded at the root as well, the server navigator must
                // not also switch the current folder.
                thruRoot.ChangeCurrentFolder = false;
            }

            // Added after the file-system loader, so server entries are loaded after local ones in
            // the composite.
            result.Add(thruRoot);

            if (supportsSearchFolder)
            {
                // Added only when enabled; without it the root shows no search folder.
                result.Add(new SearchFolderLoader(WebService, model));
            }
            
            return result;
        }
        #endregion

        // **************************************************
        // ** Creates modelupdater for the given folder
        // **************************************************
        #region THRU stuff

        private IModelUpdater THRUNavigator(THRUFolder folder)
        {
            // Search-result folders are THRU folders with a special key and need their own
            // navigator, built from the folder data.
            if (folder.Key is SearchResultKey)
            {
                return new SearchResultNavigator(this.WebService, this.model, THRUFolderKey.FromData(folder.Data));
            }
            
            return new THRUNavigator(folder, model, this.WebService);
        }

        private IModelUpdater FSNavigator(FSFolder folder)
        {
            return new FSObjectsLoader(model, folder.Key, new FSNavigatingStrategy(FSService));
        }

        private IModelUpdater FSLoader(FSFolder folder)
        {
            // A loader fills in the folder contents but leaves the current folder as it is, unlike
            // the navigator above.
            return new FSObjectsLoader(model, folder.Key, new FSNavigatingStrategy(FSService)) { ChangeCurrentFolder = false };
        }

        private ISubFoldersDispatcher<IModelUpdater> FSRefresher(FSFolder folder)
        {
            return new SubFoldersDispatcher<FSFolder, IModelUpdater>(folder, FSRefresher);
        }

        /// <summary>
        /// Expanded folders arrive typed as FSFolder; the refreshing strategy takes IFolder, so the
        /// list is copied and widened.
        /// </summary>
        private IModelUpdater FSRefresher(FSFolder folder, IList<FSFolder> expandedFolders)
        {
            List<IFolder> expanded = new List<FSFolder>(expandedFolders).ConvertAll<IFolder>(delegate(FSFolder f)
            {
                return f;
            });

            RefreshingStrategy strategy = new RefreshingStrategy(
                 expanded,
                 new FSNavigatingStrategy(FSService)
               );

            return new FSObjectsLoader(model, folder.Key, strategy);
        }

        /// <summary>
        /// Creates loader fro specified THRU folder.
        /// </summary>
        /// <param name="folder">the folder which contents should be loaded</param>
        /// <returns>updater for folder contents load</returns>
        private IModelUpdater THRULoader(THRUFolder folder)
        {
            // Same class as the navigator, but with ChangeCurrentFolder turned off so only the
            // contents are loaded.
            return new THRUNavigator(folder, model, this.WebService) { ChangeCurrentFolder = false };
        }

        /// <summary>
        /// Creates refresher for subtree that starts in the given folder
        /// </summary>
        /// <param name="folder">subtree root folder</param>
        /// <returns>refresher</returns>
        private ISubFoldersDispatcher<IModelUpdater> THRURefresher(THRUFolder folder)
        {
            return new SubFoldersDispatcher<THRUFolder, IModelUpdater>(folder, THRURefresher);
        }

        /// <summary>
        /// Creates refresher for subtree that starts in the given folder
        /// </summary>
        /// <param name="folder">subtree root folder</param>
        /// <param name="expandedFolders">list of folders that were expanded and therefore are subject to refresh</param>
        /// <returns>refresher</returns>
        private IModelUpdater THRURefresher(THRUFolder folder, IList<THRUFolder> expandedFolders)
        {
            return new THRURefresher(folder, expandedFolders, model, this.WebService);
        }

        #endregion

        // **************************************************
        // ** Creates modelupdater for the Search Folder
        // **************************************************
        #region Search folder stuff

        private IModelUpdater SearchNavigator(SearchFolder folder)
        {
            return new SimpleNavigator(model, folder);
        }

        private IModelUpdater SearchLoader(SearchFolder folder)
        {
            return new SimpleLoader(model, folder);
        }

        /// <summary>
        /// Search folders ignore the expanded-subfolder list and are just reloaded as a whole.
        /// </summary>
        private ISubFoldersDispatcher<IModelUpdater> SearchRefresher(SearchFolder folder)
        {
            return new IgnoreSubFoldersDispatcher<IModelUpdater>(new SimpleLoader(model, folder));
        }

        #endregion



        #region private utility methods

        /// <summary>
        /// Creates web service proxy on THRU
        /// </summary>
        private IFTHWebService WebService
        {
            // Every read builds a new proxy, so each updater gets its own service instance and not
            // a shared one.
            get
            {
                IFTHWebService service = new NORSALIOWebServiceWithExceptions(serviceFactory.CreateWebService(server));
                // Wraps the converter already on the service, so SOAP faults go through both
                // conversions.
                service.ExceptionsConverter = new SoapExceptionConverter(service.ExceptionsConverter);
                return service;
            }
        }

        /// <summary>
        /// Gives the service used for FS browsing
        /// </summary>
        private IFSService FSService
        {
            get { return fsService; }
        }

        /// <summary>
        /// Picks the converter matching the folder's concrete type through its Accept method; the
        /// result is whatever that converter returns.
        /// </summary>
        private static IModelUpdater SelectUpdater(IFolder folder, Converter<THRUFolder, IModelUpdater> thru, Converter<FSFolder, IModelUpdater> fs, Converter<SearchFolder, IModelUpdater> search, Converter<CustomFolder, IModelUpdater> custom)
        {
            FolderDispatcher<IModelUpdater> selector = new FolderDispatcher<IModelUpdater>(thru, fs, search, custom);
            folder.Accept(selector);
            return selector.Result;
        }

        /// <summary>
        /// First chooses a dispatcher by folder type, then hands it the expanded subfolders so it
        /// can build the refresher.
        /// </summary>
        private static IModelUpdater SelectUpdater(IFolder folder, IList<IFolder> subfolders, Converter<THRUFolder, ISubFoldersDispatcher<IModelUpdater>> thru, Converter<FSFolder, ISubFoldersDispatcher<IModelUpdater>> fs, Converter<SearchFolder, ISubFoldersDispatcher<IModelUpdater>> search, Converter<CustomFolder, ISubFoldersDispatcher<IModelUpdater>> custom)
        {
            FolderDispatcher<ISubFoldersDispatcher<IModelUpdater>> selector 
                = new FolderDispatcher<ISubFoldersDispatcher<IModelUpdater>>(thru, fs, search, custom);
            
            folder.Accept(selector);

            return selector.Result.Process(subfolders);
        }

        /// <summary>
        /// Every public factory method goes through here, so turning off multithreading makes all
        /// updaters run synchronously on the calling thread.
        /// </summary>
        private IModelUpdater DecorateUpdater(IModelUpdater updater)
        {
            if (useMultithreading)
            {
                // The wrapper runs the updater in the background and uses the invoker to get back
                // to the UI thread; it is also given the user-message service.
                updater = new AsyncModelUpdater(updater, invoker, userMessage);
            }
            return updater;
        }
        #endregion

        /// <summary>
        /// A custom folder's refresher as the refresher dispatch takes it.
        /// </summary>
        private class CustomRefresher : ISubFoldersDispatcher<IModelUpdater>
        {
            private readonly ISubFoldersRefresher<IModelUpdater> refresher;

            public CustomRefresher(ISubFoldersRefresher<IModelUpdater> refresher)
            {
                this.refresher = refresher;
            }

            public IModelUpdater Process(IList<IFolder> subfolders)
            {
                return refresher.Process(subfolders);
            }
        }
    }
}
