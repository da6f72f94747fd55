using System;
using NORSALIO.WS;

namespace NORSALIO.Common.Exceptions
{
	/// <summary>
	/// The user has no home folder, so the default outbox in it cannot be made. Error is the
	/// server's error when the home folder could not be read, else null.
	/// </summary>
	[Serializable]
	public class NoHomeFolderException : Exception
	{
		private readonly ServerError error;

		public NoHomeFolderException(ServerError error) : base("The user has no home folder.", error)
		{
			this.error = error;
		}

		public ServerError Error
		{
			get { return error; }
		}
	}
}
