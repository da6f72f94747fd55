/*
 * Saves string settings as they are through the shared simple-type storer and returns the stored
 * text on load.
 */
using System;
using NORSALIO.Common;

namespace NORSALIO.Config
{
	/// <summary>
	/// Storer for String type
	/// </summary>
	public class StringPropertyStorer : SimpleTypeStorerBase
	{
		public StringPropertyStorer(IAppConfigStorage storage)
            :base(storage)
		{}

		protected override void AssertParamerType(object value)
		{
			System.Diagnostics.Debug.Assert(value is string);
		}

	    protected override object ConvertToTargetType(string value)
	    {
	        // No conversion takes place, so Load fails only when the value is absent, and then it
	        // yields null.
	        return value;
	    }
	}
}
