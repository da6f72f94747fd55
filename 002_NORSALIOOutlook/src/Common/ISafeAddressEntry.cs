/*
 * Disposable address entry exposing its address, entry id, display type, an Exchange flag and a
 * nested Members collection.
 */
using System;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Common
{
	public interface ISafeAddressEntry: IDisposable
	{
		string Address { get; }
		ISafeAddressEntries Members { get; }
		OlDisplayType DisplayType { get; }
		string EntryID { get; }
		bool IsExchangeEntry { get; }
	}
}
