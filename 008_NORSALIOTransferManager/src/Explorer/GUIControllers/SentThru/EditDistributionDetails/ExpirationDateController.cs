using System;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.Commands;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    /// <summary>
    /// Controlls the expiration date of a distribution.
    /// </summary>
	public class ExpirationDateController : ActionHandler, IExpirationDateController
	{
        /// <summary>
        /// Occurs when the user changes the expiration date.
        /// </summary>
        public event Action<IUndoableAction> ActionActivated;

        private UniversalDateTime previousTime;
        private UniversalDateTime controllerTime;
        private DateTimePicker dateTimePicker;
        private Button buttonExpireNow;

        /// <summary>
        /// Initializes the current and previous times to the minimal date.
        /// </summary>
        public ExpirationDateController()
        {
            // Minimum serves as the value of "no date set yet", so GetPreviousExpirationDate
            // returns it until SetExpirationDate has been called twice.
            previousTime = UniversalDateTime.Minimum;
            controllerTime = UniversalDateTime.Minimum;
        }

		/// <summary>
        /// Assign controls to their event handlers. 
        /// </summary>
        /// <param name="dateTimePicker">Control which allows changing the expiration date.</param>
        /// <param name="buttonExpireNow">Control which allows the user to set expiration date to current date.</param>
        public void Init(DateTimePicker dateTimePicker, Button buttonExpireNow)
        {
            NORSALIOAssert.NotNull(dateTimePicker, "dateTimePicker");
            NORSALIOAssert.NotNull(buttonExpireNow, "buttonExpireNow");
            
            this.dateTimePicker = dateTimePicker;
            this.buttonExpireNow = buttonExpireNow;

            this.dateTimePicker.ValueChanged += dateTimePicker_ValueChanged;
            this.buttonExpireNow.Click += buttonExpireNow_Click;
			this.dateTimePicker.GotFocus += OnFocusChanged;
			this.dateTimePicker.LostFocus += OnFocusChanged;
        }
	    
        /// <summary>
        /// Removes event handlers for controls.
        /// </summary>
        public override void Dispose()
        {
            dateTimePicker.ValueChanged -= dateTimePicker_ValueChanged;
            buttonExpireNow.Click -= buttonExpireNow_Click;
            dateTimePicker.GotFocus -= OnFocusChanged;
            dateTimePicker.LostFocus -= OnFocusChanged;
        }

        /// <summary>
        /// Sets the expirationDate of the controller.
        /// </summary>
		public void SetExpirationDate(UniversalDateTime expirationDate)
		{
			NORSALIOAssert.NotNull(expirationDate, "expirationDate");

		    // The current date becomes the previous one, so that an undo can return to it.
		    previousTime = controllerTime;
            this.controllerTime = expirationDate;
			
            UpdateControls();
		}

		/// <summary>
        /// Displays the controller's time in controls.
		/// </summary>
		private void UpdateControls()
		{
			if (dateTimePicker != null)
			{
				// The handler is detached while the picker is set in code; otherwise showing a
				// date would fire a new command and endless undo entries.
				dateTimePicker.ValueChanged -= dateTimePicker_ValueChanged;
				dateTimePicker.Value = controllerTime.LocalTime;
				dateTimePicker.ValueChanged += dateTimePicker_ValueChanged;
			}
		}

        /// <summary>
        /// Gets the controller's time.
        /// </summary>        
        public UniversalDateTime GetExpirationDate()
        {
            return controllerTime;
        }

        /// <summary>
        /// Gets the previous controller's time.
        /// </summary>
        public UniversalDateTime GetPreviousExpirationDate()
        {
            return previousTime;
        }

        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // A picked date is taken as local and moved to the end of that day, so the
            // distribution stays valid throughout the chosen day.
            FireExpirationDateChanged(UniversalDateTime.Local(dateTimePicker.Value).ToDayEnd());
        }

        private void buttonExpireNow_Click(object sender, EventArgs e)
        {
            // Expire now uses the exact current time, with no end-of-day rounding, so the
            // distribution expires at once.
            FireExpirationDateChanged(DateTimeNow());
        }

        private void FireExpirationDateChanged(UniversalDateTime newDate)
        {
            SetExpirationDateCommand command = new SetExpirationDateCommand(newDate, this);
            
            // The controller does not change its date here; the command it fires is expected to
            // call SetExpirationDate, which keeps the change undoable.
            Fire.Event(ActionActivated, command);
        }
        
        /// <summary>
        /// Copies selected text to the clipboard.
        /// </summary>
        protected override void DoCopy()
        {
            string str = dateTimePicker.Value.ToShortDateString();
            Clipboard.SetDataObject(str, true);
        }
        
        /// <summary>
        /// Returns true if one of the controls has focus.
        /// </summary>
        protected override bool CanCopy()
        {
            return dateTimePicker.Focused;
        }
        
        /// <summary>
        /// Value object that encapsulats current time. Useful for mocking.
        /// </summary>
        protected virtual UniversalDateTime DateTimeNow()
        {
            return UniversalDateTime.Now;
        }
	}
}
