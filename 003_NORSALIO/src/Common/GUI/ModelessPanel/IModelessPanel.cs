/*
 * A disposable panel that is configured with a parent Form and shown, reports its close through
 * PanelClosed with a DialogResult, and has a read-write Location.
 */
using System;
using System.Windows.Forms;


namespace NORSALIO.Common.GUI.ModelessPanel
{
    public interface IModelessPanel: IDisposable
    {
        #region Managment

        event Action<DialogResult> PanelClosed;

        void Configure(Form parentForm);

        void Show();

        #endregion

        #region Properties

        System.Drawing.Point Location { get; set; }

        #endregion
    }

}
