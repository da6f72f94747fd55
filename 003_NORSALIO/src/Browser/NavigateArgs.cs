using NORSALIO.Browser.Controller;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.View.FilesPane;
using NORSALIO.Browser.View.FoldersPane;
using NORSALIO.Browser.View.Toolbar;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.Sorting;
using NORSALIO.Common.Utils;
using NORSALIO.WS;

namespace NORSALIO.Browser
{
    /// <summary>
    /// Result of a navigation. Complete carries the entry that became active. Fail sets Failed and
    /// leaves Entry null.
    /// </summary>
    public class NavigateArgs
    {
        /// <summary>
        /// Indicates if navigation operation was completed successfully or not,
        /// </summary>
        private bool failed = false;

        /// <summary>
        /// Entry that became active as a result of navigation.
        /// May be 'NoPathEntry', if navigation failed.
        /// </summary>
        private IModelEntry entry;

        public NavigateArgs(bool failed, IModelEntry entry)
        {
            this.failed = failed;
            this.entry = entry;
        }

        public static NavigateArgs Complete(IModelEntry entry)
        {
            return new NavigateArgs(false, entry);
        }

        /// <summary>
        /// Indicates, ha navigation error has occurred.
        /// </summary>
        public bool Failed{
            get { return failed; }
        }

        public IModelEntry Entry
        {
            get { return entry; }
        }

        public static NavigateArgs Fail()
        {
            return new NavigateArgs(true, null);
        }
    }

    /// <summary>
    /// These are static fields, not const or readonly. An assignment anywhere changes the value for
    /// every browser in the process.
    /// </summary>
    public class BrowsingConsts
    {
        public static int CHUNK_SIZE = 100;
        public static int SEARCH_CHUNK_SIZE = 5000;
        public static int REFRESH_CHUNK_SIZE = 1000;
    }
}
