/*
 * Combines collections without duplicates, either by appending missing items to an existing list
 * or by merging lists and dictionaries into new ones.
 */
using System.Collections.Generic;

namespace NORSALIO.Common.CollectionUtils
{
	public static class Merge
	{
		public static void In<ElemType>( IList<ElemType> destination, IList<ElemType> source )
		{
            foreach (ElemType item in source)
            {
                // Destination grows as items are added, so repeats within source are also skipped:
                // [1,2] with [2,3,3] gives [1,2,3].
                if (!destination.Contains( item )) destination.Add( item );
            }
		}

		public static List<ElemType> Lists<ElemType>( params List<ElemType>[] lists )
		{
			Dictionary<ElemType, ElemType> map = new Dictionary<ElemType, ElemType>();
			
			foreach( List<ElemType> list in lists )
			{
				foreach( ElemType item in list ) Map.Add(map, item,item );
			}
			
			return new List<ElemType>(map.Keys);
		}
		
		public static Dictionary<Key, Value> Dictionaries<Key, Value>( params Dictionary<Key, Value>[] dictionaries )
		{
			Dictionary<Key, Value> map = new Dictionary<Key, Value>();
			
			foreach( Dictionary<Key, Value> dictionary in dictionaries )
			{
				// Map.Add replaces existing values, so later dictionaries win for shared keys.
				foreach( Key key in dictionary.Keys ) Map.Add( map, key, dictionary[ key ] );
			}

			return map;
		}

	}
}
