/*
 * Builds a converter that downcasts through object and throws InvalidCastException when a value
 * isn't Derived.
 */
using System;

namespace NORSALIO.Common.CollectionUtils
{
	public static class Cast<Base>
	{
		public static Converter<Base,Derived> DownTo<Derived>() where Derived : Base
		{
			return delegate(Base obj) {
				return (Derived) (object) obj;
			};
		}
	}
}
