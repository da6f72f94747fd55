// Stand-in for Spring.NET's object factory: the error raised for a wrong definition, id or type.
using System;

namespace Spring.Core
{
	public class ObjectsException : Exception
	{
		public ObjectsException(string message) : base(message)
		{
		}

		public ObjectsException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
