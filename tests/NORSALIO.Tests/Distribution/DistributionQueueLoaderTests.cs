/*
 * Tests the stored distribution queue. A DistributionQueueLoader saves its entries through
 * IUserData by the end of its using block, and a new loader on the same file name reads them back
 * with their statuses. A file that cannot be read as a queue gives an empty queue instead of an
 * error. A plain DistributionQueue dequeues by key rather than by the same object.
 */
using System.Collections.Generic;
using System.IO;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution;
using NORSALIO.Distribution.Queue;
using NORSALIO.Platform;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.Distribution
{
    public class DistributionQueueLoaderTests : System.IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder, which
        /// Dispose deletes with its contents.
        /// </summary>
        private readonly FolderUserData userData = new FolderUserData();

        public void Dispose()
        {
            Directory.Delete(userData.Folder, true);
        }

        [Fact]
        public void QueueWrittenOnDisposeIsReadBackByTheNextLoader()
        {
            DistributionCreate waiting = NewDistribution("report", "item-1");
            DistributionCreate failed = NewDistribution("photos", "item-2");
            failed.Status = DistributionStatus.ERROR;
            // The folder is new, so this loader starts with no queue file; the second loader can
            // only see what this one wrote by the time it was disposed.
            using (DistributionQueueLoader queue = new DistributionQueueLoader(userData, "queue.bin"))
            {
                queue.Enqueue(waiting);
                queue.Enqueue(failed);
            }

            using (DistributionQueueLoader queue = new DistributionQueueLoader(userData, "queue.bin"))
            {
                Assert.Equal(2, queue.Count);
                IDistribution read = queue.Find(waiting.Key);
                Assert.Equal("report", read.NotEmptySubject);
                // The waiting entry was never given a status and reads back as PENDING, while the
                // failed one is still found by its ERROR status.
                Assert.Equal(DistributionStatus.PENDING, read.Status);
                Assert.Equal(failed.Key, queue.Peek(DistributionStatus.ERROR).Key);
            }
        }

        [Fact]
        public void UnreadableQueueFileStartsAnEmptyQueue()
        {
            // Plain text stands in place of the queue data, so reading it cannot succeed.
            File.WriteAllText(Path.Combine(userData.Folder, "queue.bin"), "not a queue");
            using (DistributionQueueLoader queue = new DistributionQueueLoader(userData, "queue.bin"))
            {
                Assert.Equal(0, queue.Count);
            }
        }

        [Fact]
        public void DequeueOfAnEqualKeyedCopyRemovesTheStoredEntry()
        {
            DistributionQueue queue = new DistributionQueue();
            queue.Enqueue(NewDistribution("first", "item-1"));
            queue.Enqueue(NewDistribution("second", "item-2"));

            // A separate object with the same entry id but another subject; removing it must take
            // out the stored first entry, leaving only "second".
            queue.Dequeue(NewDistribution("copy of first", "item-1"));

            Assert.Equal("second", queue.Peek(DistributionStatus.PENDING).NotEmptySubject);
            Assert.Equal(1, queue.Count);
        }

        /// <summary>
        /// Builds a distribution for a test server key with one To recipient, no attachments and
        /// the given entry id; the tests expect two distributions made with the same entry id to
        /// have equal keys.
        /// </summary>
        private static DistributionCreate NewDistribution(string subject, string entryId)
        {
            CreateDistributionInfo info = new CreateDistributionInfo(ServerKey.Test("thru.example"),
                new RecipientAddresses(new List<string> { "ann@example.com" }, new List<string>(), new List<string>()),
                subject, "message", UniversalDateTime.Now, false, null, null, new List<IAttachment>(), -1);
            info.EntryId = entryId;
            return new DistributionCreate(info);
        }

        /// <summary>
        /// User data kept in a temporary folder.
        /// </summary>
        private class FolderUserData : IUserData
        {
            /// <summary>
            /// A new randomly named subfolder of the temp path, created when the instance is made.
            /// </summary>
            public readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

            public Stream Read(string filename)
            {
                return File.OpenRead(Path.Combine(Folder, filename));
            }

            public Stream Write(string filename)
            {
                // File.Create replaces an existing file, so each save overwrites the earlier queue
                // file.
                return File.Create(Path.Combine(Folder, filename));
            }
        }
    }
}
