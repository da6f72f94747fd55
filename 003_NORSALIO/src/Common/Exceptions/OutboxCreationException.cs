using System;

namespace NORSALIO.Common.Exceptions
{
	/// <summary>
	/// A folder of the outbox path could not be found or created.
	/// </summary>
	[Serializable]
	public class OutboxCreationException : Exception
	{
		public OutboxCreationException(Exception error) : base("The outbox could not be created.", error)
		{
		}
	}
}
