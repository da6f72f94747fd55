namespace NORSALIO.ComFacade {

	/// <summary>
	/// Registry of any attachments processors. It is used up in COM Facade
	/// by IComFacadeFactory.
	/// </summary>
	public interface IAttachmentsProcessorRegistry {
		/// <summary>
		/// Returns the id under which the processor was stored.
		/// </summary>
		string Add(IAttachmentsProcessor attachmentProcessor);
		IAttachmentsProcessor Get(string id);
		void Remove(string id);
	}
}
