/*
 * Returns a predicate that accepts every value of the given type.
 */
using System;

namespace NORSALIO.Common.CollectionUtils
{
	public static class Accept
	{
		public static Predicate<Type> Any<Type>()
		{
		    return e => true;
		}
	}
}
