using System;
using System.Collections;
using System.Collections.Generic;

namespace NORSALIO.Common.CollectionUtils
{
	public static class Slice
	{
		public class Slicer<ElementType>
		{
			private List<ElementType> list;
			
			/// <summary>
			/// Takes a snapshot, so later changes to the source list are not seen.
			/// </summary>
			public Slicer( IList<ElementType> list )
			{
				this.list = new List<ElementType>( list );
			}


			public List<ElementType> List( int start, int end )
			{
				return new List<ElementType>( Array( start, end ) );
			}

			/// <summary>
			/// End is exclusive, and reversed bounds are swapped.
			/// </summary>
			public ElementType[] Array( int start, int end )
			{
				if ( end < start ) return GetSlice(end, start);
				return GetSlice(start, end);			
			}

			/// <summary>
			/// Bounds are clamped to the list: on 5 items, (-2, 10) gives all 5. A range that is
			/// empty after clamping gives an empty slice.
			/// </summary>
			private ElementType[] GetSlice( int start, int end )
			{
				end = Math.Min( end, list.Count );
				start = Math.Max( start, 0 );
				if ( start >= end )	return new ElementType[0];

				ElementType[] dst = new ElementType[end-start];
				list.CopyTo( start, dst, 0, end-start );
				return dst;
			}
		}

		public static Slicer<ElementType> From<ElementType>( IList<ElementType> list )
		{
			return new Slicer<ElementType>( list );
		}
	}
}
