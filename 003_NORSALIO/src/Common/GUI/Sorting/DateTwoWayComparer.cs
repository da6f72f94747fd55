/*
 * Orders UniversalDateTime values by their UniversalTime property.
 */
using System;
using NORSALIO.Common;

namespace NORSALIO.Common.GUI.Sorting
{
    /// <summary>
    /// Date comparer.
    /// </summary>
    public class DateTwoWayComparer : TwoWayComparerBase
    {
        internal override int DoCompare(object x, object y)
        {
            // These casts throw for other types; CanCompare tells callers in advance whether both
            // arguments qualify.
            UniversalDateTime xUtc = (UniversalDateTime) x;
            UniversalDateTime yUtc = (UniversalDateTime) y;
                
            return xUtc.UniversalTime.CompareTo(yUtc.UniversalTime);                                       
        }

        public override bool CanCompare(object x, object y)
        {
            // A null argument fails this check, because an is test is false for null.
            return x is UniversalDateTime && y is UniversalDateTime;
        }
    }
}
