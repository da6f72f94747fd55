/*
 * Disposable tooltip helper that Init binds to a ListView.
 */
using System;
using System.Windows.Forms;

namespace NORSALIO.Common.GUI.ExtListView
{
    public interface IListViewItemToolTip: IDisposable
    {
         void Init( ListView view );
    }
}
