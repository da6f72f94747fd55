/*
 * Provides an action for Base values that does nothing with its argument.
 */
using System;

namespace NORSALIO.Common.CollectionUtils
{
    public static class ApplyTo<Base>
    {
        public static Action<Base> Nothing
        {
            get
            {
                return delegate { };
            }
        }

	}
}
