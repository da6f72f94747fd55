/*
 * Tests inputs for null or empty: non-generic lists, generic lists, strings, and a zero IntPtr
 * handle.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace NORSALIO.Common.CollectionUtils
{
	public static class Is
	{
		public static bool NullOrEmpty( IList list )
		{
			return (list == null || list.Count==0);
		}

		/// <summary>
		/// Separate method for generic lists, because IList&lt;T&gt; does not derive from the
		/// non-generic IList.
		/// </summary>
		public static bool NullOrEmptyList<ItemType>( IList<ItemType> list )
		{
			return (list == null || list.Count==0);
		}

        public static bool NullOrEmpty(String str)
        {
            return (String.IsNullOrEmpty(str));
        }

        public static bool NullOrZero( IntPtr intPtr ) 
        {
            return (intPtr == IntPtr.Zero);
        }
	}
}
