/*
 * Picks the properties controller for a model entry by visiting it. The constructor stores the
 * dependencies, then content.Accept dispatches to the file or folder Visit, whose delegate builds
 * a PropertiesDialogController. When no delegate assigns one, a placeholder controller is used, so
 * Controller is never null once construction succeeds.
 */
using System;
using NORSALIO.Browser.Controller;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties {
    
    internal class PropertiesDialogCreator : IModelEntryVisitor {

        private IFTHWebService service;
        private IIconExtractorFactory iconFactory;
        private NORSALIO.Common.IAsyncExec exec;
        private IMessageHelper helper;
        private string user;
        private IPropertiesDialogControllerInit controller;
        private IBrowserController browser;
        private IExplorerMediator explorer;
        private ICPRegistry cpRegistry;

        public PropertiesDialogCreator(
            IFTHWebService service,
            IIconExtractorFactory iconFactory,
            NORSALIO.Common.IAsyncExec exec,
            IMessageHelper helper,
            IBrowserController browser,
            IModelEntry content,
            string user,
            IExplorerMediator explorer,
            ICPRegistry cpRegistry) {

            this.cpRegistry = cpRegistry;
            this.service = service;
            this.iconFactory = iconFactory;
            this.exec = exec;
            this.helper = helper;
            this.browser = browser;
            this.user = user;
            this.explorer = explorer;
            
            // The fields must be set before this call because the Visit methods read them;
            // exceptions from the controller constructors propagate out of here.
            content.Accept(this);
            
            // Covers entries for which no delegate ran.
            if (controller == null) {
                controller = new UnavailablePropertiesController(content.Key);
            }
        }

        public IPropertiesDialogControllerInit Controller {
            get { return controller; }
        }

        #region IModelEntryVisitor Members

        public void Visit(IFile file) {
            // Do.WithTHRUFile wraps the delegate as a visitor that the file accepts, and the
            // delegate receives the entry as a THRUFile.
            file.Accept(Do.WithTHRUFile(delegate(THRUFile thruFile) {
                controller = new PropertiesDialogController(
                    service, iconFactory, exec, helper, browser, thruFile, user, explorer, cpRegistry);
            }));
        }

        public void Visit(IFolder folder) {
            folder.Accept(Do.WithTHRUFolder(delegate(THRUFolder thruFolder) {
                controller = new PropertiesDialogController(
                    service, iconFactory, exec, helper, browser, thruFolder, user, explorer, cpRegistry);
            }));
        }

        #endregion        

        class UnavailablePropertiesController : IPropertiesDialogControllerInit {

            IModelEntryKey contentKey;

            public event Action<IPropertiesDialogControllerInit> Closed;
            
            public UnavailablePropertiesController(IModelEntryKey contentKey) {
                this.contentKey = contentKey;                
            }            

            public IModelEntryKey ContentKey {
				get { return contentKey; }			
            }

            #region IPropertiesDialogControllerInit Members

            public void ShowProperties() {
                CollectionUtils.Fire.Event(Closed, this);
            }

            #endregion

            #region IDisposable Members

            public void Dispose() {                
            }

            #endregion
        }        
    }
}
