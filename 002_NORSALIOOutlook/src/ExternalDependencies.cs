/*
 * Holds the Outlook Application for context objects. Dispose releases its COM wrapper and clears
 * the field.
 */
using System;
using NORSALIO.Platform;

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

		public void Dispose()
		{
			Com.Object(app).Dispose();
			app = null;
		}
	}
}
