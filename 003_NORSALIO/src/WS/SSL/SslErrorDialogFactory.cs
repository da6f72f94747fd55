/*
 * Hands out SSL error dialogs by asking the service locator for an ISslErrorDialog on each
 * CreateDialog call.
 */
using NORSALIO.Framework;

namespace NORSALIO.WS.SSL
{
	public class SslErrorDialogFactory: ISslErrorDialogFactory
	{
		private IServiceLocator locator;

		public SslErrorDialogFactory(IServiceLocator locator)
		{
			this.locator = locator;
		}

		public ISslErrorDialog CreateDialog()
		{
			return locator.GetObject<ISslErrorDialog>();
		}
	}
}
