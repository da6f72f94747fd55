/*
 * Declares helper operations on one distribution described by IDistributionInfo: delete it, expire
 * it at once and get back a UniversalDateTime, load its attachments, and reload its full data.
 */
using System.Collections.Generic;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Distribution
{
    public interface IDistributionUtils
    {
        void DeleteDistribution(IDistributionInfo info);

        NORSALIO.Common.UniversalDateTime ExpireNow(IDistributionInfo distribution);

        List<IAttachment> LoadAttachments(IDistributionInfo distribution);

        NORSALIODistributionData Reload(IDistributionInfo distribution);
    }
}
