/*
 * Joins the given lists in argument order into a new list that keeps duplicates and leaves the
 * inputs unchanged.
 */
using System.Collections.Generic;

namespace NORSALIO.Common.CollectionUtils
{
	public static class Concat
	{
		public static List<ElementType> List<ElementType>( params List<ElementType>[] objects )
		{
			List<ElementType> result = new List<ElementType>();

			foreach( List<ElementType> item in objects ) result.AddRange( item );

			return result;
		}
	}
}
