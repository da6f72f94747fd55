/*
 * Holds the two buttons passed in as fileNew and actionsNew and disposes both through Safe.Dispose
 * when it is disposed.
 */
using System;
using NORSALIO.Common.Utils;
using NORSALIO.Outlook.Toolbars;

namespace NORSALIO.Outlook.Main
{
    public class NewMessageButtons : IDisposable
    {
        private IOLButton fileNew = new FakeOLButton();
        private IOLButton actionsNew = new FakeOLButton();

        public NewMessageButtons(IOLButton fileNew, IOLButton actionsNew)
        {
            // The constructor always replaces the FakeOLButton defaults with the buttons it is
            // given.
            this.fileNew = fileNew;
            this.actionsNew = actionsNew;
        }

        public IOLButton FileNew
        {
            get { return fileNew; }
        }

        public IOLButton ActionsNew
        {
            get { return actionsNew; }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Safe.Dispose(fileNew);
            Safe.Dispose(actionsNew);
        }

        #endregion
    }
}
