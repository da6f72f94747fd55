/*
 * Returns a new array one element longer than source, holding its items followed by add; source
 * stays unchanged.
 */
using System;

namespace NORSALIO.Common.CollectionUtils
{
	public static class Arrays
	{
		public static ElementType[] Add<ElementType>( ElementType[] source, ElementType add )
		{
			ElementType[] res = new ElementType[ source.Length +1 ];
			Array.Copy( source, res, source.Length );
			res[ source.Length ] = add;
			return res;
		}
	}
}
