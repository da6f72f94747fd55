/*
 * Returns a display label for the current user and server, given the previous label.
 */
using System.Runtime.InteropServices;

namespace NORSALIO.ComFacade {
	[Guid("F564E9B8-4BEA-40dd-9C1E-B6CEC3998FE5")]
	public interface ISessionInfoRetriever {
		string GetUserNameAndServerURL(string previous);
	}
}
