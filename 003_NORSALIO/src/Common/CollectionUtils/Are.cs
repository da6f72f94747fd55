/*
 * Compares two dictionaries, or two lists, for equal content, testing values with object.Equals so
 * that two nulls match.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace NORSALIO.Common.CollectionUtils
{
	public static class Are
	{
		public static bool Equal<Key, Value>( Dictionary<Key, Value> map1, 
											  Dictionary<Key, Value> map2 )
		{
			Debug.Assert( map1 != null && map2 != null );
			// Equal counts plus every map1 key found in map2 with an equal value means the two key
			// sets also match.
			if ( map1.Count != map2.Count ) return false;
			foreach( KeyValuePair<Key, Value> pair in map1 )
			{
				if ( !map2.ContainsKey( pair.Key ) ) return false;
				if ( !object.Equals( pair.Value, map2[ pair.Key ] ) ) return false;
			}
			return true;
		}

		public static bool Equal<Value>( IList<Value> list1,
			                             IList<Value> list2 )
		{
			Debug.Assert( list1 != null && list2 != null );
			// Order matters: [1,2] and [2,1] differ.
			if ( list1.Count != list2.Count ) return false;
			for( int i=0; i<list1.Count; i++ )
			{
				if ( !object.Equals( list1[i], list2[i] ) ) return false;
			}
			return true;
		}

	}
}
