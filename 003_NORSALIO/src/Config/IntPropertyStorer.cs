/*
 * Saves int settings as decimal text through the shared simple-type storer and parses them back
 * with Convert.ToInt32 on load.
 */
using System;
using NORSALIO.Common;

namespace NORSALIO.Config
{
	/// <summary>
	/// Storer for int type.
	/// </summary>
	public class IntPropertyStorer : SimpleTypeStorerBase
	{
        public IntPropertyStorer(IAppConfigStorage storage)
            :base(storage)
		{}

		protected override void AssertParamerType(object value)
		{
			// value.GetType() needs a non-null value, which holds because the base Save returns
			// early on null before calling this check.
			System.Diagnostics.Debug.Assert(typeof(int).IsAssignableFrom(value.GetType()));
		}

	    protected override object ConvertToTargetType(string value)
	    {
	        // Text that is not a number throws FormatException, and text beyond int range throws
	        // OverflowException; the base Load logs either and returns null.
	        return Convert.ToInt32(value);
	    }
	}
}
