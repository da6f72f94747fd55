/*
 * Bundles the search actions handed in at construction so they can be passed around as one object.
 * All properties are read-only and return the instances given to the constructor.
 */
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Browser.Model.THRU;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Search
{
    public class SearchActions
    {
        private IAction search;
        private IAction stopSearch;
        private IAction searchAgain;
        private IAction focusSearch;
        /// <summary>
        /// Unlike the other actions, this one takes a THRUFile argument.
        /// </summary>
        private IArgAction<THRUFile> navigate;

        public SearchActions(IAction search, IAction stopSearch, IAction searchAgain, IAction focusSearch, IArgAction<THRUFile> navigate)
        {
            this.search = search;
            this.stopSearch = stopSearch;
            this.searchAgain = searchAgain;
            this.focusSearch = focusSearch;
            this.navigate = navigate;
        }

        public IAction Search
        {
            get { return search; }
        }

        public IAction StopSearch
        {
            get { return stopSearch; }
        }

        public IAction SearchAgain
        {
            get { return searchAgain; }
        }

        public IAction FocusSearch
        {
            get { return focusSearch; }
        }

        public IArgAction<THRUFile> Navigate
        {
            get { return navigate; }
        }
    }
}
