/*
 * Formats a byte count as text with a unit, up to GB.
 */
using System;
using System.Text;

namespace NORSALIO.Common
{
	public static class SizeUtils
	{
		public static string GetSizeWithUnits(long sizeInBytes)
		{
			return GetSizeWithUnits(sizeInBytes, 1);
		}

		public static string GetSizeWithUnits(long sizeInBytes, int digits)
		{
			string[] units = {"", "KB", "MB", "GB"};
			double size = (double)sizeInBytes;
			byte currentUnit = 0;

			for (; currentUnit < units.Length - 1; currentUnit++)
			{
				// Bytes step up at 1024 but larger units at 1000, so 1,500,000 bytes becomes
				// 1464.8 KB, then 1.43 MB, and prints "1.4 MB".
				if ((currentUnit == 0 && size < 1024) || (currentUnit > 0 && size < 1000))
				{
					break;
				}
				size /= 1024.0;
			}

			StringBuilder builder = new StringBuilder(50);

			if (currentUnit == 0)
			{
				// Byte counts ignore digits: 1 gives "1 byte" and 0 gives "0 bytes".
				builder.AppendFormat("{0:#,##0} byte", sizeInBytes);
				if (sizeInBytes != 1)
					builder.Append("s");
			}
			else
			{
				string format = "{0:#,##0.";
				for (int i = 0; i < digits; i++)
					format += "0";
				builder.AppendFormat(format + "} ", Math.Round(size, digits));
				builder.Append(units[currentUnit]);
			}
			return builder.ToString();

		}
	}
}
