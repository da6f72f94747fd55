/*
 * Copies a non-generic sequence into a new typed list, casting each item; an item of another type
 * throws InvalidCastException.
 */
using System.Collections;
using System.Collections.Generic;

namespace NORSALIO.Common.CollectionUtils
{
	public static class CastTo<ActualType>
	{
		public static List<ActualType> From( IEnumerable enumerable )
		{
			List<ActualType> result = new List<ActualType>();
			foreach( ActualType item in enumerable ) result.Add( item );
			return result;
		}
	}
}
