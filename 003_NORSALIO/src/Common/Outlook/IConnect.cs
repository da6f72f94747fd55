using NORSALIO.Framework;

namespace NORSALIO.Common.Outlook
{
	/// <summary>
	/// The Outlook add-in as other programs find it among Outlook's COM add-ins: it hands out its
	/// service locator.
	/// </summary>
	public interface IConnect
	{
		IServiceLocator Locator { get; }
	}
}
