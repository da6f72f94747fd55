/*
 * Gives an expiry at 23:59 on the day that lies 1 to 365 days after a date, or after now.
 */
namespace NORSALIO.Outlook.Main
{
	using System;
	using NORSALIO.Common;


	public static class ExpirationDate
	{
		public static UniversalDateTime FromNow(int daysPeriod)
		{
			return FromDateTime(DateTime.Now, daysPeriod);
		}
		
		public static UniversalDateTime FromDateTime(DateTime date, int daysPeriod)
		{
			if (daysPeriod < 1 || daysPeriod > 365) throw new ArgumentException("Period can be only from 1 to 365 days");
			// The time of day is dropped, so 14:30 with a period of 7 ends at 23:59 seven days
			// later.
			var datetime = date.Date;
			datetime = datetime.AddDays(daysPeriod);
			datetime = datetime.AddHours(23);
			return new UniversalDateTime(datetime.AddMinutes(59), true);
		}
	}
}
