/*
 * Returns a list's final element; an empty list gives index -1.
 */
using System.Collections.Generic;

namespace NORSALIO.Common.CollectionUtils
{
	public static class Last
	{
		public static ElementType Element<ElementType>( IList<ElementType> list )
		{
			return list[ list.Count-1 ];
		}
	}
}
