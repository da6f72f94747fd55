using NORSALIO.Common.Distribution;

namespace NORSALIO.ComFacade {
	/// <summary>
	/// A COM object that wraps NORSALIO.Common.Distribution.IAttachment
	/// for concrete client application.
	/// </summary>
	public interface IAttachment {
		/// <summary>
		/// COM-facing wrapper; Source exposes the distribution attachment it wraps.
		/// </summary>
		string GetDisplayName();
		void Remove();
		void ShowDetails();
        NORSALIO.Common.Distribution.IAttachment Source { get; }
	}
}
