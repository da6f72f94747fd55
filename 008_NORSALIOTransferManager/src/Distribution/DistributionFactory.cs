/*
 * Builds SentDistribution objects from DistributionInfo and resolves each collaborator through the
 * service locator on every call. The controller uses it for server entries not yet cached and for
 * newly created distributions.
 */
using System;
using NORSALIO.Distribution;
using NORSALIO.Distribution.Manager;
using NORSALIO.Framework;

using Cache = NORSALIO.TransferManager.Distribution.Cache;
using GUIControllers = NORSALIO.TransferManager.Explorer.GUIControllers.SentThru;

namespace NORSALIO.TransferManager.Distribution
{
    public class DistributionFactory : IDistributionFactory<ISentDistribution>
    {
        private IServiceLocator locator;

        public DistributionFactory(IServiceLocator locator)
        {
            this.locator = locator;
        }

        #region IDistributionFactory<ISentDistribution> Members

        /// <summary>
        /// Every collaborator is resolved anew per call; the GUI thread invoker is the only one
        /// looked up by name.
        /// </summary>
        public ISentDistribution CreateDistribution(DistributionInfo info)
        {
            return new SentDistribution
                (
                      info
                    , this.Get<IDistributionValidator>()
                    , this.Get<IDistributionUtils>()
                    , this.Get<IDistributionManager>()
                    , this.Get<Cache.IDistributionCacheModel<ISentDistribution>>()
                    , this.Get<IDistributionErrorHandler>()
                    , this.Get<GUIControllers.EditDistributionDetails.IEditDistributionDetailsControllersFactory>()
                    , this.Get<NORSALIO.Common.GuiThreadInvoker>("GuiThreadInvoker")
                );
        }
        #endregion

        /// <summary>
        /// The type parameter is named Type, so inside these helpers Type means that parameter and
        /// not System.Type.
        /// </summary>
        private Type Get<Type>()
        {
            return locator.GetObject<Type>();
        }

        private Type Get<Type>(string name)
        {
            return locator.GetObject<Type>(name);
        }
    }
}
