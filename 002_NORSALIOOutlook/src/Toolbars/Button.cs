/*
 * Wraps an Office command bar button so callers work with it through plain properties, events and
 * attach and free calls. Most properties read and write the wrapped button directly, while the
 * click-capture, state-toggle and free-behaviour flags live only in this wrapper. The click
 * handler reads those flags to decide whether the default action is cancelled, raises both click
 * events, and then may flip the pressed state. Attach and Free both go through one helper that
 * reads the free-behaviour setting, and equality and hashing depend only on the id.
 */
using System;
using System.Drawing;
using System.Reflection;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;
using Microsoft.Office.Core;
using log4net;

namespace NORSALIO.Outlook.Toolbars
{
    public partial class Button : IOLButton
    {
        /// <summary>
        /// Missing.Value is the value COM interop uses to leave an optional argument out.
        /// </summary>
        public static readonly Missing optional = Missing.Value;
        private static ILog log = LogManager.GetLogger(typeof (Button));

        private CommandBarButton button;
        /// <summary>
        /// Copied into CancelDefault on each click, so true stops the button's built-in action.
        /// </summary>
        private bool captureOnClick;
        /// <summary>
        /// When true, each click flips State between down and up.
        /// </summary>
        private bool switchState;
        /// <summary>
        /// Chooses what Attach and Free change; any value other than Disable or Hide leaves the
        /// button as it is.
        /// </summary>
        private OnFree onFree;
        private int id;

        #region Properties

        public int Id
        {
            get { return id; }
        }

        public int Index
        {
            get { return button.Index; }
        }

        public string Tag
        {
            get { return button.Tag; }
            set { button.Tag = value; }
        }

        public string Caption
        {
            get { return button.Caption; }
            set { button.Caption = value; }
        }

        public string Tooltip
        {
            get { return button.TooltipText; }
            set { button.TooltipText = value; }
        }

        public bool Visible
        {
            get { return button.Visible; }
            set { button.Visible = value; }
        }

        public bool Enabled
        {
            get { return button.Enabled; }
            set { button.Enabled = value; }
        }

        public event EventHandler Action;

        public bool BeginGroup
        {
            get { return button.BeginGroup; }
            set { button.BeginGroup = value; }
        }

        public Image Icon
        {
            set
            {
                // The style is set to icon-and-caption so the picture shows next to the caption;
                // this property can only be set.
                button.Style = MsoButtonStyle.msoButtonIconAndCaption;
                button.Picture = ImageHelper.GetIPictureDispFromPicture(value);
            }
        }

        public Image Mask
        {
            set
            {
                button.Style = MsoButtonStyle.msoButtonIconAndCaption;
                button.Mask = ImageHelper.GetIPictureDispFromPicture(value);
            }
        }

        public bool CaptureOnClick
        {
            get { return captureOnClick; }
            set { captureOnClick = value; }
        }

        public OnFree OnFree
        {
            get { return onFree; }
            set { onFree = value; }
        }

        public MsoButtonState State
        {
            get { return button.State; }
            set { button.State = value; }
        }

        public bool SwitchState
        {
            get { return switchState; }
            set { switchState = value; }
        }

        public event NoArgsAction OnClick;

        #endregion

        #region Methods

        public void Remove()
        {
            // Passes true for the Temporary parameter of the Office Delete call.
            button.Delete(true);
        }


        private void HandleClick(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            CancelDefault = captureOnClick;
            // OnClick is raised before Action, and both run before the toggle below, so handlers
            // see the state from before the click.
            Fire.Event(OnClick);
            Fire.Event(Action, this, EventArgs.Empty);
            if (switchState)
            {
                button.State = button.State == MsoButtonState.msoButtonDown
                                   ? MsoButtonState.msoButtonUp
                                   : MsoButtonState.msoButtonDown;
            }
        }

        public override int GetHashCode()
        {
            // Uses only Id, matching Equals, so two wrappers with the same id hash the same.
            return Id.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            var that = obj as Button;
            if (that == null) return false;
            return Id.Equals(that.Id);
        }

        #endregion

        #region OL controls

        public void Attach()
        {
            IsFree(false);
        }

        public void Free()
        {
            try
            {
                // Unlike Attach, failures here are logged at Info level and not rethrown.
                IsFree(true);
            }
            catch (Exception e)
            {
                log.Info("Could not dispose Outlook button", e);
            }
        }

        /// <summary>
        /// True hides or disables and false restores; with Hide, Free sets Visible to false and
        /// Attach sets it back to true.
        /// </summary>
        private void IsFree(bool free)
        {
            switch (onFree)
            {
                case OnFree.Disable:
                    Enabled = !free;
                    break;
                case OnFree.Hide:
                    Visible = !free;
                    break;
            }
        }

        #endregion
    }
}
