namespace NORSALIO.ComFacade {
	/// <summary>
	/// Interface for message filter in COM facade
	/// </summary>
	public interface IMessageFilter {
		bool FilteringSucceeded { get; }
		/// <summary>
		/// Read FilteringSucceeded after calling this method.
		/// </summary>
		string FilterMessage(string message, bool messageContainedRegularAttachments);
	}
}
