using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORSALIO.Outlook.Main.Form
{
	/// <summary>
	/// The drop-down calendar of the expiry date: a month calendar shown at Left/Top without
	/// blocking. A picked date (or Enter) is handed to the caller and closes it; leaving it or
	/// Escape closes it without a date.
	/// </summary>
	public class CalendarForm : System.Windows.Forms.Form, ICalendarForm
	{
		private readonly MonthCalendar calendar = new MonthCalendar();
		private Action<DateTime> onDateSelected;

		public CalendarForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			KeyPreview = true;
			calendar.MaxSelectionCount = 1;
			calendar.Location = new Point(0, 0);
			Controls.Add(calendar);
			ClientSize = calendar.Size;
			calendar.DateSelected += (sender, e) => Select(e.Start);
			KeyDown += OnKeyDown;
			Deactivate += (sender, e) => Hide();
		}

		public void Show(DateTime initialDate, Action<DateTime> dateSelected)
		{
			onDateSelected = dateSelected;
			calendar.SetDate(initialDate);
			Show();
			Activate();
		}

		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter) Select(calendar.SelectionStart);
			else if (e.KeyCode == Keys.Escape) Hide();
		}

		private void Select(DateTime date)
		{
			Hide();
			Action<DateTime> selected = onDateSelected;
			onDateSelected = null;
			if (selected != null) selected(date.Date);
		}
	}
}
