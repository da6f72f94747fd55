/*
 * Builds a predicate that calls obj.Equals on each value; obj must be non-null.
 */
using System;

namespace NORSALIO.Common.CollectionUtils
{
	public static class Equal
	{
		public static Predicate<Type> To<Type>( Type obj )
		{
		    return delegate(Type other) { return obj.Equals(other); };
		}
	}
}
