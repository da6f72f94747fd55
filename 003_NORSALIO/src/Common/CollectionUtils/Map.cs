using System.Collections.Generic;
using System.Diagnostics;

namespace NORSALIO.Common.CollectionUtils
{
	public static class Map
	{
		/// <summary>
		/// A missing key gives default(Value) instead of throwing.
		/// </summary>
		public static Value Get<Key, Value>( Dictionary<Key,Value> map, Key key )
		{
			Debug.Assert( key != null && map != null );
			if ( !map.ContainsKey( key ) ) return default(Value);
			return map[ key ];
		}

		/// <summary>
		/// Inserts or overwrites; returns true only when the key was new.
		/// </summary>
		public static bool Add<Key, Value>( Dictionary<Key,Value> map, Key key, Value value )
		{
			Debug.Assert( key != null && value != null && map != null );

			if ( !map.ContainsKey( key ) )
			{
				map.Add( key, value );
				return true;
			}
			else
			{
				map[ key ] = value;
				return false;
			}
		}

		/// <summary>
		/// A missing key is ignored; returns true only when the key was there.
		/// </summary>
		public static bool Remove<Key, Value>( Dictionary<Key,Value> map, Key key )
		{
			Debug.Assert( key != null && map != null );
			return map.Remove( key );
		}

		/// <summary>
		/// Replaces the value of an existing key; returns false, adding nothing, when the key is
		/// missing.
		/// </summary>
		public static bool Update<Key, Value>( Dictionary<Key, Value> map, Key key, Value value )
		{
			if ( !map.ContainsKey( key ) ) return false;
			map[ key ] = value;
			return true;
		}

		/// <summary>
		/// Only updates existing keys; a missing key is ignored and nothing is added.
		/// </summary>
		public static void ChangeValue<Key, Value>( Dictionary<Key, Value> map, Key key, Value value )
		{
			Debug.Assert( key != null && value != null && map != null );

			if ( map.ContainsKey( key ) )
			{
 				map[ key ] = value;
			}
		}
	}
}
