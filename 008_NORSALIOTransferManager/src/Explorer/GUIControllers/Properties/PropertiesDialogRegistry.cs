/*
 * Keeps at most one properties controller per model entry key, creating one on the first request
 * and handing back the same one afterwards. Controllers are built through PropertiesDialogCreator
 * with a fresh web service for the default server, and they leave the map when they raise Closed.
 * A switch of the default connection to another server disposes every open controller. All access
 * to the map happens under a lock on it.
 */
using System;
using System.Web.Services.Protocols;
using System.Collections.Generic;
using NORSALIO.Browser.Model;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using NORSALIO.Common;
using NORSALIO.TransferManager.Explorer.GUIControllers.Operations;
using NORSALIO.Browser.Utils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties {
    public class PropertiesDialogRegistry : IPropertiesDialogRegistry {
        
        private IFTHWebServiceFactory serviceFactory;
        private IIconExtractorFactory iconExtractorFactory;
        private ICPRegistry cpRegistry;
        private IAsyncExec exec;
        private IMessageHelper messageHelper;
        private IExplorerMediator explorer;

        /// <summary>
        /// Shared map guarded by lock(controllers) in every method that reads or changes it.
        /// </summary>
        private Dictionary<IModelEntryKey, IPropertiesDialogController> controllers
            = new Dictionary<IModelEntryKey, IPropertiesDialogController>();              

        public PropertiesDialogRegistry(IFTHWebServiceFactory serviceFactory,
            IIconExtractorFactory iconExtractorFactory,
            ICPRegistry cpRegistry,
            IAsyncExec exec, 
            IMessageHelper messageHelper,
            IExplorerMediator explorer) {

            this.serviceFactory = serviceFactory;
            this.iconExtractorFactory = iconExtractorFactory;
            this.cpRegistry = cpRegistry;
            this.exec = exec;
            this.messageHelper = messageHelper;
            this.explorer = explorer;
            
            // Unsubscribed in Dispose.
            this.cpRegistry.DefaultCPChanged += this.OnDefaultServerChange;
        }

        private void OnDefaultServerChange(IConnectionParameters newParams, IConnectionParameters oldParams) {
            // Only a change of server clears the map; other connection parameter changes keep the
            // dialogs.
            if (newParams.ServerChanged(oldParams)) {
                Clear();
            }
        }

        /// <summary>
        /// Returns the cached controller for the key, or creates and caches one. A null result
        /// means creation failed and the error was already shown; nothing is cached then, so the
        /// next request tries again.
        /// </summary>
        public IPropertiesDialogController GetPropertiesDialog(IModelEntry selectedItem) {
            lock (controllers) {
                if (!controllers.ContainsKey(selectedItem.Key)) {
                    IPropertiesDialogController controller = CreatePropertiesDialog(selectedItem);
                    if (controller != null) controllers.Add(selectedItem.Key, controller);
                    else return null;
                }
                return controllers[selectedItem.Key];
            }            
        }

        /// <summary>
        /// Server-change and not-logged-in exceptions are rethrown without a message, SOAP and
        /// deleted-entry errors are shown and rethrown, and any other exception is shown and turned
        /// into null.
        /// </summary>
        private IPropertiesDialogController CreatePropertiesDialog(IModelEntry content) {
            try {
                string user = cpRegistry.GetDefaultCP().UserName;
                IFTHWebService service = serviceFactory.CreateWebService(ServerKeys.Default);
                PropertiesDialogCreator creator = new PropertiesDialogCreator(service, iconExtractorFactory, 
                    exec, messageHelper, explorer.Controller, content, user, explorer, cpRegistry);
                IPropertiesDialogControllerInit controller = creator.Controller;
                // This subscription lets the registry drop and dispose the controller when its
                // dialog closes.
                controller.Closed += this.OnDialogClosed;
                return controller;                
            }
            catch(ServerChangedException) {
                throw;
            }
            catch(UserNotLoggedInException) {
                throw;
            }
            catch (SoapException e) {
                messageHelper.ShowError(content,e);
                throw;                
            }
            catch (FileFolderDeletedException e) {
                messageHelper.ShowError(content,e);
                throw;
            }
            catch (Exception e) {

                messageHelper.ShowError(content, e);
                return null; // handled already!
            }
        }
        
        private void OnDialogClosed(IPropertiesDialogControllerInit controller) {
            lock (controllers) {
                // Removal, unsubscription and disposal happen only while the key is still present,
                // so a second Closed for the same key does nothing.
                if (controllers.ContainsKey(controller.ContentKey)) {
                    controllers.Remove(controller.ContentKey);
                    controller.Closed -= this.OnDialogClosed;
                    controller.Dispose();
                }
            }            			
        }

        public void Dispose() {
            this.Clear();
            cpRegistry.DefaultCPChanged -= OnDefaultServerChange;
        }

        /// <summary>
        /// Each controller is detached from OnDialogClosed before it is disposed, and the map is
        /// emptied in one step after the loop rather than entry by entry during it.
        /// </summary>
        private void Clear() {
            lock (controllers) {
                foreach (IPropertiesDialogControllerInit controller in this.controllers.Values) {
                    controller.Closed -= this.OnDialogClosed;                    
                    controller.Dispose();
                }
                this.controllers.Clear();
            }
        }
    }
}
