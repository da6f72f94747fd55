using System;

namespace NORSALIO.Outlook.MyDistrib.PreviewPane
{
	/// <summary>
	/// Exposes services that allows to manipulate IE control.
	/// </summary>
	public interface IIEController : IDisposable
	{
		/// <summary>
		/// Sets body text from the passed string.
		/// </summary>
		/// <param name="text">Text to be used when assinging body content.</param>
		void SetBodyText(string text);
		
		/// <summary>
		/// Sets HTML text from the passed string.
		/// </summary>
		/// <param name="text">Text to be used when assinging HTML content.</param>
		void SetHtmlText(string text);
	}
}
