/*
 * Binds the restart controls of a transfer options page to an IRestartOptions. The constructor
 * hooks the checkbox's CheckedChanged and both numeric fields' Validating events, and Dispose
 * removes the same handlers; newly built delegates with the same target and method compare equal,
 * so the removals match. LoadFromModel copies the model into the controls and SaveToModel copies
 * them back. Typed text that does not parse, or parses below 1, is replaced with the control's
 * Minimum.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORSALIO.TransferManager.Config.GUI
{
	public class RestartOptionsController :IDisposable
	{
		private TransferPageControls pageControls;

		public RestartOptionsController(TransferPageControls pageControls)
		{
			this.pageControls = pageControls;
			// The numeric fields are enabled or disabled only from this event, so their state
			// follows the checkbox only when Checked actually changes.
			pageControls.restart.CheckedChanged += new EventHandler(UpdateRestart);
			pageControls.retriesCount.Validating += new CancelEventHandler(ParseUpDownValue);
			pageControls.maxDelay.Validating += new CancelEventHandler(ParseUpDownValue);
		}

		public void LoadFromModel(IRestartOptions restartOptions)
		{
			pageControls.restart.Checked = restartOptions.IsNeedToRestart;
			// NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside
			// Minimum..Maximum, for example a stored 0 when Minimum is 1.
			pageControls.retriesCount.Value = restartOptions.MaxRestartCount;
			pageControls.maxDelay.Value = restartOptions.RestartDelay;
		}

		public void SaveToModel(IRestartOptions restartOptions)
		{
			restartOptions.IsNeedToRestart = pageControls.restart.Checked;
			restartOptions.MaxRestartCount = (int) pageControls.retriesCount.Value;
			restartOptions.RestartDelay = (int) pageControls.maxDelay.Value;
			// Override is saved here but not loaded in LoadFromModel.
			restartOptions.Override = pageControls.needOverride.Checked;
		}

		public void Validate()
		{
			ParseUpDownNumber(pageControls.maxDelay);
			ParseUpDownNumber(pageControls.retriesCount);
		}

		/// <summary>
		/// Reads Text rather than Value because typed text may not yet be committed to Value.
		/// Examples with Minimum 1: "abc" and "0" both become "1"; "7" is kept. Values above 1 are
		/// not checked against Maximum here.
		/// </summary>
		private void ParseUpDownNumber(NumericUpDown upDown)
		{
			string text = upDown.Text;
			try
			{
				// int.Parse also throws OverflowException for text beyond int range, and that
				// exception is handled like text that does not parse.
				int val = int.Parse(text);
				if( val < 1)
				{
					ProcessNotAllowedNumber(upDown);
				}
			}
			catch (FormatException)
			{
				ProcessNotAllowedNumber(upDown);
			}
			catch (OverflowException)
			{
				ProcessNotAllowedNumber(upDown);
			}
		}

		private static void ProcessNotAllowedNumber(NumericUpDown upDown)
		{
			// decimal.ToString uses the current culture's formatting.
			upDown.Text = upDown.Minimum.ToString();
		}

		private void UpdateRestart(object sender, EventArgs e)
		{
			pageControls.maxDelay.Enabled = pageControls.restart.Checked;
			pageControls.retriesCount.Enabled = pageControls.restart.Checked;
		}

		private void ParseUpDownValue(object sender, CancelEventArgs e)
		{
			// The cast holds because the constructor attaches this handler only to the two
			// NumericUpDown controls.
			NumericUpDown upDown = (NumericUpDown) sender;
			ParseUpDownNumber(upDown);
		}

		public void Dispose()
		{
			pageControls.restart.CheckedChanged -= new EventHandler(UpdateRestart);
			pageControls.retriesCount.Validating -= new CancelEventHandler(ParseUpDownValue);
			pageControls.maxDelay.Validating -= new CancelEventHandler(ParseUpDownValue);
		}
	}

	/// <summary>
	/// Holds the four controls the controller works on; the fields are assigned only in the
	/// constructor.
	/// </summary>
	public class TransferPageControls {
		public CheckBox restart;
		public NumericUpDown maxDelay;
		public NumericUpDown retriesCount;
		public RadioButton needOverride;

		public TransferPageControls(CheckBox restart, NumericUpDown maxDelay, NumericUpDown retriesCount, RadioButton needOverride){
			this.restart = restart;
			this.maxDelay = maxDelay;
			this.retriesCount = retriesCount;
			this.needOverride = needOverride;
		}
	}
}
