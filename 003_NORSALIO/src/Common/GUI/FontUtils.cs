/*
 * Creates fonts that fall back to a given default instead of throwing. Each public overload wraps
 * its Font constructor in a delegate. The private helper runs that delegate, logs any exception at
 * debug level and returns the default font.
 */
#region

using System;
using System.Drawing;
using NORSALIO.Common.Utils;
using log4net;

#endregion

namespace NORSALIO.Common.GUI
{
	public static class FontUtils
	{
		private static Font CreateFont(Generator<Font> generator, string logInfo, Font defaultFont)
		{
			try
			{
				return generator();
			}
			catch (Exception e)
			{
				log.Debug(logInfo, e);
				return defaultFont;
			}
		}

		public static Font CreateFont(Font defaultFont, FontStyle fontStyle)
		{
			return CreateFont(delegate { return new Font(defaultFont, fontStyle); },
			                  "Can't create font " + defaultFont.Name + "with style " + fontStyle, defaultFont);
		}

		public static Font CreateFont(Font defaultFont, FontStyle fontStyle, string fontFamily, float fontSize)
		{
			// This overload builds the font from family and size alone; defaultFont serves only as
			// the fallback.
			return CreateFont(delegate { return new Font(fontFamily, fontSize); },
			                  "Can't create font " + fontFamily + "with size " + fontSize, defaultFont);
		}

        private static ILog log = LogManager.GetLogger(typeof(FontUtils));
	}
}
