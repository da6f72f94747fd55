/*
 * Saves bool settings as text through the shared simple-type storer and reads them back with
 * Convert.ToBoolean, so a stored "True" loads as true.
 */
using System;
using NORSALIO.Common;

namespace NORSALIO.Config
{
	/// <summary>
	/// Storer for Bool type
	/// </summary>
	public class BoolPropertyStorer : SimpleTypeStorerBase
	{
        public BoolPropertyStorer(IAppConfigStorage storage)
            :base(storage)
		{}

		protected override void AssertParamerType(object value)
		{
			System.Diagnostics.Debug.Assert(value is bool);
		}

	    protected override object ConvertToTargetType(string value)
	    {
            // Convert.ToBoolean accepts only "True" or "False", in any case; any other text throws
            // FormatException, which the base Load logs before returning null.
            return Convert.ToBoolean(value);
	    }
	}
}
