/*
 * Copies collections in three ways. Arrays are copied item by item through a caller-supplied
 * replicate function. A dictionary's content is replaced by another's. Lists are filled through
 * fluent helpers, Copy.From(source).To(target) or Copy.To(target).From(source), which append to
 * the target.
 */
using System;
using System.Collections.Generic;

namespace NORSALIO.Common.CollectionUtils
{
	public static class Copy
	{
		public static ElementType[] Array<ElementType>( IList<ElementType> src, Converter<ElementType, ElementType> replicate )
		{
			// A null source gives null, not an empty array.
			if ( src == null )	return null;
			ElementType[] res = new ElementType[ src.Count ];

			for( int i=0; i<src.Count; i++ ) res[i] = replicate( src[i] );
			return res;
		}

		public static void Dictionary<KeyType, ValueType>( Dictionary<KeyType, ValueType> from, Dictionary<KeyType, ValueType> to )
		{
			// The target is emptied first, so if it is the same dictionary as from, nothing
			// remains.
			to.Clear();
			foreach( KeyType key in from.Keys ) to.Add( key, from[key] );		
		}

		public class CopyFrom<ElementType>
		{
			IEnumerable<ElementType> from;

			public CopyFrom( IEnumerable<ElementType> list )
			{
				from = list;
			}

			public void To( IList<ElementType> to )
			{
                foreach (ElementType item in from)
                {
                    to.Add(item);
                }
			}
		}

		public class CopyTo<ElementType>
		{
			IList<ElementType> to;

			public CopyTo( IList<ElementType> list )
			{
				to = list;
			}

			/// <summary>
			/// The constraint lets a sequence of a derived element type be appended, with each item
			/// upcast implicitly.
			/// </summary>
			public void From<FromElementType>( IEnumerable<FromElementType> from ) where FromElementType:ElementType
			{
				foreach( FromElementType item in from)
				{
					ElementType to = item;
					this.to.Add( to );
				}
			}
		}

		public static CopyFrom<ElementType> From<ElementType>( IEnumerable<ElementType> list )
		{
			return new CopyFrom<ElementType>( list );
		}

		public static CopyTo<ElementType> To<ElementType>( IList<ElementType> list )
		{
			return new CopyTo<ElementType>( list );
		}

	}
}
