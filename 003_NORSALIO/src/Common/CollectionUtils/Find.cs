/*
 * Searches collections in several ways: a fluent Find.In(list).Exists(predicate) test, a reverse
 * lookup of a key by its value, a filter by type and predicate, and list differences built on
 * Subtract.
 */
using System;
using System.Collections.Generic;

namespace NORSALIO.Common.CollectionUtils
{
	public static class Find
	{
		public class Finder<ElemType>
		{
			private IList<ElemType> list;

			public Finder( IList<ElemType> list )
			{
				this.list = list;
			}

			public bool Exists( Predicate<ElemType> predicate )
			{
                // Stops at the first item the predicate accepts.
                foreach (ElemType item in list)
                {
                    if (predicate(item)) return true;
                }
				return false;				
			}
		}

		public static KeyType KeyFor<KeyType, ValueType>( ValueType value, Dictionary<KeyType, ValueType> items )
		{
            // Scans every pair, comparing values with Value.Equals. With no match it returns
            // default(KeyType), such as 0 for int keys, which can't be told apart from a real key
            // 0.
            foreach (KeyValuePair<KeyType, ValueType> pair in items)
            {
                if (pair.Value.Equals(value)) return pair.Key;
            }

            return default(KeyType);
		}

		public static List<ItemType> All<ItemType, BaseType>( IList<BaseType> list, Predicate<ItemType> predicate ) where ItemType:BaseType
		{
			List<ItemType> filtered = new List<ItemType>();

			if ( !Is.NullOrEmptyList( list ) )
			{
                foreach (BaseType obj in list)
                {
                    // Items of other types are skipped without calling the predicate; a null or
                    // empty list gives an empty result.
                    if (obj is ItemType && predicate((ItemType)obj))
                    {
                        filtered.Add((ItemType)obj);
                    }
                }
			}
			return filtered;
		}

		public static Finder<ElemType> In<ElemType>( IList<ElemType> list )
		{
			return new Finder<ElemType>( list );
		}
	
		/// <summary>
		/// First: the items of newItems missing from oldItems; Second: the items of oldItems
		/// missing from newItems.
		/// </summary>
		public static Pair<List<T>, List<T>> Difference<T>( IEnumerable<T> oldItems, IEnumerable<T> newItems )
		{
			// Example: old [1,2,3] and new [2,3,4] give First [4] and Second [1].
			List<T> oldList = new List<T>( oldItems );
			List<T> newList = new List<T>( newItems );
			return new Pair<List<T>, List<T>>( Subtract( newList, oldList ), Subtract( oldList, newList ) );
		}

		/// <summary>
		/// The items of list that are not in removed, in list order.
		/// </summary>
		public static List<T> Subtract<T>( List<T> list, List<T> removed )
		{
			return list.FindAll( delegate( T item ) { return !removed.Contains( item ); } );
		}
	}
}
