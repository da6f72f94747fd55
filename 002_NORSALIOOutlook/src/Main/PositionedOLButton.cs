/*
 * Wraps a toolbar button whose position can change after creation. Setting Position to a new value
 * removes and disposes the current button, then asks the toolbar for a new one at the new
 * position, which the helper initialises for the stored button type. Click and Action events from
 * the current button are relayed through this object's own handler fields, so subscribers stay
 * attached across such rebuilds. The remaining members pass straight through to the current
 * button.
 */
using System;
using System.Drawing;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Outlook.Toolbars;
using NORSALIO.Platform;
using Microsoft.Office.Core;

namespace NORSALIO.Outlook.Main
{
    public class PositionedOLButton : IPositionedOLButton
    {
        private IToolbar toolbar;
        private IOLButton actual;
        /// <summary>
        /// The index passed to toolbar.AddButton. CreateButton reads it, which is why the
        /// constructor sets it before the first call.
        /// </summary>
        private int position;

        private readonly IButtonsHelper helper;
        private readonly ThruButtonType buttonType;

        public PositionedOLButton(IToolbar toolbar, int position, IButtonsHelper helper, ThruButtonType buttonType)
        {
            this.toolbar = toolbar;
            this.buttonType = buttonType;
            this.position = position;
            this.helper = helper;
            CreateButton();
        }

        public int Position
        {
            get { return position; }
            set
            {
                // Assigning the same position does nothing, so the button is not rebuilt.
                if(position != value)
                {
                    position = value;
                    CreateButton();
                }
            }
        }

        private void CreateButton()
        {
            if(actual != null)
            {
                // Unhooking before Remove and Dispose stops the old button from raising events
                // into this wrapper.
                actual.Action -= HandleAction;
                actual.OnClick -= HandleClick;
                actual.Remove();
                actual.Dispose();
            }
            actual = toolbar.AddButton(position);
            actual.Action += HandleAction;
            actual.OnClick += HandleClick;
            // InitButton runs after the handlers are attached. Values set through the pass-through
            // properties below, such as Caption or Tooltip, belong to the old button and are not
            // carried over to the new one.
            helper.InitButton(actual, buttonType);
        }

        private void HandleClick()
        {
            // Forwards the click to the handlers subscribed to OnClick on this wrapper, not on the
            // underlying button.
            NORSALIO.Common.CollectionUtils.Fire.Event(onClick);
        }

        private void HandleAction(object sender, EventArgs e)
        {
            NORSALIO.Common.CollectionUtils.Fire.Event(onAction, sender, e);
        }

        public bool SwitchState
        {
            get { return actual.SwitchState; }
            set { actual.SwitchState = value; }
        }

        public void Remove()
        {
            actual.Remove();
        }

        public int Id
        {
            get { return actual.Id; }
        }

        public int Index
        {
            get { return actual.Index; }
        }

        public string Tag
        {
            get { return actual.Tag; }
            set { actual.Tag = value; }
        }

        public string Caption
        {
            get { return actual.Caption; }
            set { actual.Caption = value; }
        }

        public string Tooltip
        {
            get { return actual.Tooltip; }
            set { actual.Tooltip = value; }
        }

        public bool Visible
        {
            get { return actual.Visible; }
            set { actual.Visible = value; }
        }

        public bool Enabled
        {
            get { return actual.Enabled; }
            set { actual.Enabled = value; }
        }

        /// <summary>
        /// This wrapper keeps its own backing field, so Action subscribers survive when the
        /// underlying button is replaced.
        /// </summary>
        private EventHandler onAction;

        public event EventHandler Action
        {
            add { onAction += value; }
            remove { onAction -= value; }
        }

        public bool BeginGroup
        {
            get { return actual.BeginGroup; }
            set { actual.BeginGroup = value; }
        }

        #region IOLButton Members

        public MsoButtonState State
        {
            get { return actual.State; }
            set { actual.State = value; }
        }

        public Image Icon
        {
            // Write-only, so the image cannot be read back through the wrapper. Like Caption, it
            // is not kept across a position change.
            set { actual.Icon = value; }
        }

        public Image Mask
        {
            set { actual.Mask = value; }
        }

        public bool CaptureOnClick
        {
            get
            {
                return actual.CaptureOnClick;
            }
            set
            {
                actual.CaptureOnClick = value;
            }
        }

        public OnFree OnFree
        {
            get { return actual.OnFree; }
            set { actual.OnFree = value; }
        }

        private NoArgsAction onClick;
        public event NoArgsAction OnClick
        {
            add { onClick += value; }
            remove { onClick -= value; }
        }

        #endregion

        #region IDisposable Members

        public void Attach()
        {
            actual.Attach();
        }

        public void Free()
        {
            actual.Free();
        }

        public void Dispose()
        {
            actual.Dispose();
            // Also hands the toolbar to Com.Object and disposes the result, the same way
            // FormPublisher wraps its COM references.
            Com.Object(toolbar).Dispose();
        }

        #endregion
    }
}
