/*
 * Shortens strings in two ways. One cuts to a fixed character count, optionally adding dots. The
 * other is Ellipsizer, which fits text to a pixel width by measuring it with a list view
 * TextSizeCalculator.
 */
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.GUI;
using ExtListView = NORSALIO.Common.GUI.ExtListView;

namespace NORSALIO.Common.StringUtils
{
	/// <summary>
	/// Cut string helper class.
	/// </summary>
	public static class Cut
	{
		public class Ellipsizer
		{
			public Ellipsizer(ExtListView.TextSizeCalculator calculator, string msg)
			{
				this.calculator = calculator;
				this.msg = msg;
			}

			public string MaxWidth(int width)
			{
				// Text that fits the width unchanged is returned as is, without dots.
				if (calculator.CalcTextSize(msg, width).Width <= width)
					return msg;
				string cutMessage = msg;
				do
				{
					// Two characters are removed per pass, and each shorter candidate is measured
					// with the dots attached. Example: "abcdef" is tried as "abcd..." and then
					// "ab...". Once the text is empty the loop stops and returns "..." even if
					// that is still wider than the limit.
					cutMessage = cutMessage.Length > 2 ? cutMessage.Remove(cutMessage.Length - 2) : string.Empty;
				}
				while (cutMessage.Length > 0 && calculator.CalcTextSize(Ellipsize(cutMessage)).Width > width);
				return Ellipsize(cutMessage);
			}

			private static string Ellipsize(string message)
			{
				return message + dots;
			}

			private const string dots = "...";

			private ExtListView.TextSizeCalculator calculator;
			private string msg;
		}

		public static string WithDots(string str, int maxLength)
		{
			// The result can be up to maxLength + 3 characters. Example: "abcdef" with 3 gives
			// "abc...". A null str throws.
			if (str.Length > maxLength)
				return str.Substring(0, maxLength) + "...";
			else
				return str;
		}

		public static Ellipsizer WithDots(ExtListView.TextSizeCalculator calculator, string msg)
		{
			return new Ellipsizer(calculator, msg);
		}

		public static string String(string str, int maxLength)
		{
			// Null and empty strings are returned unchanged; otherwise the text is cut to
			// maxLength characters with no dots.
			if (Is.NullOrEmpty(str))
				return str;
			return str.Length > maxLength ? str.Substring(0, maxLength) : str;
		}
	}
}
