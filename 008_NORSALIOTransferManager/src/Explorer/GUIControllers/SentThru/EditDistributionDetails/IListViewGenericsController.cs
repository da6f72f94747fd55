/*
 * Declares a typed list-view controller that is set up with a list, a container panel and an image
 * list. It returns, removes, inserts and adds items of T, and its layout can be switched on or
 * off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    public interface IListViewGenericsController<T> : IDisposable
    {
        void Init(ListView list, Panel container, ImageList imageList);

        List<T> Get();

        /// <summary>
        /// Remove returns int-and-item pairs in the same shape that Insert accepts.
        /// </summary>
        List<Pair<int, T>> Remove(List<T> toRemove);

        List<T> Insert(List<Pair<int, T>> toAdd);

        List<T> Add(List<T> toAdd);

        bool LayoutEnabled { set; }
    }
}
