using System;

namespace NORSALIO.TransferManager.Transfers
{
	public static class TimeUtils
	{
		/// <summary>
		/// A time left as hours, minutes and seconds, e.g. "1:02:05" or "02:05".
		/// </summary>
		public static string FormatTime(TimeSpan time)
		{
			int hours = (int)time.TotalHours;
			return hours > 0
				? string.Format("{0}:{1:00}:{2:00}", hours, time.Minutes, time.Seconds)
				: string.Format("{0:00}:{1:00}", time.Minutes, time.Seconds);
		}
	}
}
