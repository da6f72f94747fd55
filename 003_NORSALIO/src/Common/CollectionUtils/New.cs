/*
 * Builds lists, arrays, pairs and dictionaries from arguments, and builds a hashtable from
 * alternating keys and values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace NORSALIO.Common.CollectionUtils
{
	public static class New
	{
		public static List<ElementType> List<ElementType>( IList list )
		{
			List<ElementType> newList = new List<ElementType>( list.Count );
            // Each item is cast to ElementType, so an item of another type throws
            // InvalidCastException.
            foreach( ElementType item in list )
                newList.Add( item );
			return newList;
		}

		public static List<ElementType> Values<ElementType>( ICollection<ElementType> values )
		{
			return new List<ElementType>( values );
		}

		public static Pair<First, Second> Pair<First, Second>( First first, Second second )
		{
			return new Pair<First, Second>( first, second );
		}

		public static List<ElementType> List<ElementType>( params ElementType [] objects )
		{
			return new List<ElementType>( objects );
		}

		public static ElementType[] Array<ElementType>( params ElementType [] objects )
		{
			// Returns the params array itself, so a caller who passes an array gets that same
			// array back.
			return objects;
		}

		public static IDictionary Properties( params object[] args )
		{
			if ( args.Length % 2 != 0 ) throw new ArgumentException("Arguments count must multiply 2"); 
			Hashtable hashTable = new Hashtable();
			// Even positions are keys and the following ones are values: ("a",1,"b",2) maps a to 1
			// and b to 2; a repeated key keeps its last value.
			for( int i=0; i<args.Length; i+=2 )
				hashTable[ args[i] ] = args[i+1];
			return hashTable;
		}

		public static Dictionary<Key, Value> Dictionary<Key, Value>( List<Key> keys, List<Value> values )
		{
			Debug.Assert( keys.Count == values.Count );
			Dictionary<Key, Value> dictionary = new Dictionary<Key,Value>(keys.Count);
			for( int i=0; i<keys.Count; i++ )
				dictionary.Add( keys[i], values[i] );
			return dictionary;
		}
	}
}
