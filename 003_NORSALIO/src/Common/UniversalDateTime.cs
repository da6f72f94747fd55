/*
 * Holds a DateTime with a flag saying whether it is local time or UTC, and converts to either form
 * on demand. Now, Local and UTC set the flag, and arithmetic keeps it. Equality, hashing and
 * ordering compare the converted times.
 */
using System;

namespace NORSALIO.Common
{
	[Serializable]
	public class UniversalDateTime : IComparable<UniversalDateTime>
	{
		private readonly DateTime dateTime;
		private readonly bool isLocal;

		public UniversalDateTime(DateTime dateTime, bool isLocal)
		{
			this.dateTime = dateTime;
			this.isLocal = isLocal;
		}

		public DateTime LocalTime
		{
			get { return isLocal ? dateTime : dateTime.ToLocalTime(); }
		}
		
		public DateTime UniversalTime
		{
			get { return isLocal ? dateTime.ToUniversalTime() : dateTime; }
		}

		public static UniversalDateTime Now
		{
			get { return new UniversalDateTime(DateTime.Now, true); }
		}

		public static UniversalDateTime Local(DateTime localTime)
		{
			return new UniversalDateTime(localTime, true);
		}

		public static UniversalDateTime UTC(DateTime universalTime)
		{
			return new UniversalDateTime(universalTime, false);
		}

		/// <summary>
		/// The last second of this value's local day, as a local time.
		/// </summary>
		public UniversalDateTime ToDayEnd()
		{
			DateTime local = LocalTime;
			// The result is 23:59:59 on the local date, with zero milliseconds.
			return new UniversalDateTime(new DateTime(local.Year, local.Month, local.Day, 23, 59, 59), true);
		}

		public static UniversalDateTime Minimum
		{
			get { return minimum; }
		}
		
		public bool Before(UniversalDateTime otherDate)
		{
			return UniversalTime < otherDate.UniversalTime;
		}

		public static UniversalDateTime operator +(UniversalDateTime time, TimeSpan span)
		{
			// The span is added to the stored value, and the stored value stays in its own local
			// or UTC form.
			return new UniversalDateTime(time.dateTime + span, time.isLocal);
		}
		
		public static UniversalDateTime operator -(UniversalDateTime time, TimeSpan span)
		{
			return new UniversalDateTime(time.dateTime - span, time.isLocal);
		}
		
		public static bool operator ==(UniversalDateTime time1, UniversalDateTime time2)
		{
			// Equals(null, x) avoids calling this operator again, which would recurse.
			bool null1 = Equals(null, time1);
			bool null2 = Equals(null, time2);
			if (null1 && null2) return true;
			if (null1) return false;
			if (null2) return false;
			return time1.Equals(time2);
		}

		public static bool operator !=(UniversalDateTime time1, UniversalDateTime time2)
		{
			return !(time1 == time2);
		}
		
		public override bool Equals(object obj)
		{
			UniversalDateTime other = obj as UniversalDateTime;
			if (other == null)
				return false;

			// Equality uses CompareTo, so a local value and a UTC value for the same instant are
			// equal.
			return CompareTo(other) == 0;
		}

		public override int GetHashCode()
		{
			// Hashing the UTC form keeps equal local and UTC values in the same bucket.
			return UniversalTime.GetHashCode();
		}

		public bool Differs(UniversalDateTime other, int accuracy)
		{
			// With accuracy 5, values 3 seconds apart do not differ and values 6 seconds apart do.
			return Math.Abs((UniversalTime - other.UniversalTime).TotalSeconds) > accuracy;
		}

		public int CompareTo(UniversalDateTime other)
		{
			// Comparison uses this instance's form, local or UTC, and the other value is converted
			// to that form.
			if(isLocal)
			{
				return LocalTime.CompareTo(other.LocalTime);
			}
			else
			{
				return UniversalTime.CompareTo(other.UniversalTime);
			}
		}

		public override string ToString()
		{
			// Prints the UTC form whichever form is stored.
			return "Universal time: " + UniversalTime;
		}

		/// <summary>
		/// One shared instance; its fields are readonly, so handing it to every caller is harmless.
		/// </summary>
		private static UniversalDateTime minimum = new UniversalDateTime(DateTime.MinValue, true);
	}
}
