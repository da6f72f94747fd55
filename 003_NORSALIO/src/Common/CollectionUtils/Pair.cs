/*
 * Holds two values that can't be changed after construction, with value equality and a hash built
 * from both.
 */
using System;

namespace NORSALIO.Common.CollectionUtils
{
    public class Pair<FirstType, SecondType>
    {
        FirstType first;
        SecondType second;

        public Pair(FirstType firstInPair, SecondType secondInPair)
        {
            first = firstInPair;
            second = secondInPair;
        }

        public FirstType First
        {
            get { return first; }
        }

        public SecondType Second
        {
            get { return second; }
        }

        public override int GetHashCode()
        {
            // Null parts hash as 0. Example: hashes 3 and 2 give 3 + 29*2 = 61.
            return ((first != null) ? first.GetHashCode() : 0) + 29 * ((second != null) ? second.GetHashCode() : 0);
        }

        public override bool Equals(object obj)
        {
            if ( ReferenceEquals(this, obj) ) return true;
            // The cast needs the same type arguments, so a Pair<object,object> never equals a
            // Pair<string,string>.
            Pair<FirstType, SecondType> pair = obj as Pair<FirstType, SecondType>;
            if ( pair==null ) return false;
            if ( !object.Equals(first, pair.first)) return false;
            if ( !object.Equals(second, pair.second)) return false;
            return true;
        }
    }
}
