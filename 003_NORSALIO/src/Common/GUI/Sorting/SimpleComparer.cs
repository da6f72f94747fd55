/*
 * Generic comparer that orders values of one IComparable type with CompareTo. CreateComparer.For
 * is a factory that builds one for a given type argument.
 */
using System;

namespace NORSALIO.Common.GUI.Sorting
{
    /// <summary>
    /// Simple comparer.
    /// </summary>
    public class SimpleComparer<T> : TwoWayComparerBase 
        where T : IComparable
    {

        internal override int
        DoCompare(object x, object y)
        {
            // Both casts throw unless the arguments are of type T; CanCompare reports whether they
            // are.
            T xComp = (T)x;
            T yComp = (T)y;
            return xComp.CompareTo(yComp);
        }

        public override bool CanCompare(object x, object y)
        {
            return y is T && x is T;
        }
    }

    /// <summary>
    /// Creates comparer for specified type.
    /// </summary>
    public class CreateComparer
    {
        public static ITwoWayComparer For<CompT>()
            where CompT : IComparable
        {
            return new SimpleComparer<CompT>();
        }
    }
}
