/*
 * Tests the distribution cache behind the Sent Thru list. The test attaches recorders to its three
 * events, reloads it twice for one owner, then adds two single distributions, one of them another
 * user's. It checks the order of the events and that the other user's entry is never stored.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Distribution;
using NORSALIO.TransferManager.Distribution.Cache;
using NORSALIO.WS;
using NORSALIO.WS.Login;
using Xunit;

namespace NORSALIO.Tests.TransferManager
{
    public class SentThruCacheTests
    {
        /// <summary>
        /// The rule the Sent Thru list rests on: a reload reports the distributions gone, new and
        /// kept, in that order; a distribution of another user than the cache's owner is left out.
        /// </summary>
        [Fact]
        public void ReloadReportsRemovedAddedAndKeptAndTheCacheKeepsOnlyItsOwnersDistributions()
        {
            using (Control gui = new Control())
            {
                // Forces the control's window handle to exist before the cache is given the
                // control.
                gui.CreateControl();
                DistributionCacheModel<DistributionUpdate> cache = new DistributionCacheModel<DistributionUpdate>(gui);
                List<string> heard = new List<string>();
                cache.DistributionsRemoved += delegate(IList<DistributionUpdate> list) { heard.Add("removed " + Ids(list)); };
                cache.DistributionsAdded += delegate(IList<DistributionUpdate> list) { heard.Add("added " + Ids(list)); };
                cache.DistributionsUpdated += delegate(IList<DistributionUpdate> list) { heard.Add("kept " + Ids(list)); };

                // The owner is user 5, so every Sent(5, …) distribution belongs to the cache and
                // Sent(6, 4) does not.
                Account owner = new Account(ServerKeys.Default, 5);
                cache.Invalidate(owner, new List<DistributionUpdate> { Sent(5, 1), Sent(5, 2) });
                cache.Invalidate(owner, new List<DistributionUpdate> { Sent(5, 2), Sent(5, 3) });
                // User 6's distribution raises no event, so nothing is recorded between "kept 2"
                // and "added 4".
                cache.Add(Sent(6, 4));
                cache.Add(Sent(5, 4));

                // The first reload into an empty cache yields only "added 1 2", with no empty
                // removed or kept entries. The second reload turns {1,2} into {2,3}, giving
                // "removed 1", then "added 3", then "kept 2", in that order.
                Assert.Equal(new[] { "added 1 2", "removed 1", "added 3", "kept 2", "added 4" }, heard.ToArray());
                Assert.Null(cache.GetDistribution(Sent(6, 4).Key));
            }
        }

        private static DistributionUpdate Sent(int userId, int id)
        {
            return new DistributionUpdate(new DistributionInfo(ServerKeys.Default,
                new NORSALIODistributionData { UserID = userId, DistributionID = id }));
        }

        /// <summary>
        /// Joins the ids in list order with single spaces; ids 1 and 2 give "1 2".
        /// </summary>
        private static string Ids(IList<DistributionUpdate> list)
        {
            List<string> ids = new List<string>();
            foreach (DistributionUpdate distribution in list)
                ids.Add(distribution.Info.Id.ToString());
            return string.Join(" ", ids.ToArray());
        }
    }
}
