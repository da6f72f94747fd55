using System;
using NORSALIO.Platform.Com;

namespace NORSALIO.Outlook
{
	public class ExternalDependencies : IDisposable
	{
		private Microsoft.Office.Interop.Outlook.Application app;

		public Microsoft.Office.Interop.Outlook.Application Application
		{
			get { return app; }
			set { app = value; }
		}

		/// <summary>
		/// Releases the COM Application reference and clears it; a second call wraps null.
		/// </summary>
		public void Dispose()
		{
			new Object<Microsoft.Office.Interop.Outlook.Application>(app).Dispose();
			app = null;
		}
	}
}
