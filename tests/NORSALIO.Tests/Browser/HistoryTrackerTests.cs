/*
 * Checks the folder history a BrowserModel keeps. Each visit or move computes a new state with
 * NewHistory or MoveHistory and assigns it to CurrentState, and the tests read BackHistory and
 * ForwardHistory to see what lies on each side. xUnit builds a new instance of this class for each
 * test, so each test starts on a fresh model whose invoker runs every call at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NORSALIO.Browser.Controller;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.Browser
{
    public class HistoryTrackerTests
    {
        private readonly BrowserModel model = new BrowserModel(new InlineInvoker());

        [Fact]
        public void BackAndForwardWalkTheVisitedFolders()
        {
            IFolder a = Folder(1), b = Folder(2), c = Folder(3);
            HistoryTracker history = model.History;
            foreach (IFolder folder in new[] { a, b, c })
            {
                history.CurrentState = history.NewHistory(folder);
            }

            // From c, two steps back reach a: nothing is behind it, and b and c lie ahead in visit
            // order.
            history.CurrentState = history.MoveHistory(-2);
            Assert.Same(a, history.CurrentState.Current);
            Assert.Empty(history.BackHistory);
            Assert.Equal(new[] { b, c }, history.ForwardHistory);

            // One step forward from a gives b, with a now behind and only c still ahead.
            history.CurrentState = history.MoveHistory(1);
            Assert.Same(b, history.CurrentState.Current);
            Assert.Equal(new[] { a }, history.BackHistory);
            Assert.Equal(new[] { c }, history.ForwardHistory);
        }

        [Fact]
        public void ReturningToTheSameFolderIsRecordedOnce()
        {
            IFolder a = Folder(1);
            HistoryTracker history = model.History;
            history.CurrentState = history.NewHistory(a);
            // A second visit to a while already at a is expected to add no entry, so after moving
            // on to folder 2 only one a is behind.
            history.CurrentState = history.NewHistory(a);
            history.CurrentState = history.NewHistory(Folder(2));

            Assert.Equal(new[] { a }, history.BackHistory);
        }

        [Fact]
        public void RemovedFolderLeavesHistoryWithItsSubfolders()
        {
            IFolder top = Folder(1), sub = Folder(2), other = Folder(3);
            model.Add(model.Root.Key, new List<IModelEntry> { top, other });
            model.Add(top.Key, new List<IModelEntry> { sub });
            HistoryTracker history = model.History;
            // Leaves the back history as other, top, sub, other, with folder 4 current.
            foreach (IFolder folder in new[] { other, top, sub, other, Folder(4) })
            {
                history.CurrentState = history.NewHistory(folder);
            }

            // Removing top by key is expected to drop top and its child sub; the two other entries
            // that were on either side then count as one, which leaves just [other].
            history.Remove(top.Key);

            Assert.Equal(new[] { other }, history.BackHistory);
        }

        private static IFolder Folder(int id)
        {
            // Each folder wraps server folder data with the given id and a name built from it,
            // such as "folder 3"; the tests compare folders by reference.
            return THRUFolder.FromData(new NORSALIOFolderData { FolderID = id, Name = "folder " + id });
        }

        /// <summary>
        /// Runs every call at once on the calling thread.
        /// </summary>
        internal class InlineInvoker : ISynchronizeInvoke
        {
            /// <summary>
            /// Reporting false tells callers they may call directly on this thread.
            /// </summary>
            public bool InvokeRequired
            {
                get { return false; }
            }

            /// <summary>
            /// The delegate has already run when this returns, so there is nothing pending and the
            /// null result carries no state for EndInvoke to wait on.
            /// </summary>
            public IAsyncResult BeginInvoke(Delegate method, object[] args)
            {
                method.DynamicInvoke(args);
                return null;
            }

            public object EndInvoke(IAsyncResult result)
            {
                return null;
            }

            public object Invoke(Delegate method, object[] args)
            {
                return method.DynamicInvoke(args);
            }
        }
    }
}
