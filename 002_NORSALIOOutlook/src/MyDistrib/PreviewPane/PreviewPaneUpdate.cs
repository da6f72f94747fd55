/*
 * Pairs a success callback taking IDistributionInfo with an error callback taking
 * DistributionErrorArgs. Both are fixed at construction and exposed read-only.
 */
#region Using directives

using System;
using NORSALIO.Distribution;

#endregion

namespace NORSALIO.Outlook.MyDistrib.PreviewPane {
  public class PreviewPaneUpdate {
    public PreviewPaneUpdate(Action<IDistributionInfo> update,
      Action<DistributionErrorArgs> error) {
      this.update = update;
      this.error = error;
    }

    public Action<IDistributionInfo> Update {
      get { return this.update; }
    }

    public Action<DistributionErrorArgs> Error {
      get { return this.error; }
    }

    private Action<IDistributionInfo> update;
    private Action<DistributionErrorArgs> error;
  }

}
