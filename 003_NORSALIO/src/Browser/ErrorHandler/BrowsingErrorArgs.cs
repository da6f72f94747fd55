using System;
using NORSALIO.Browser.Model;

namespace NORSALIO.Browser.ErrorHandler
{
	/// <summary>
	/// Container for storing informations about an error in the browsing phase.
	/// Can be only one instance per error 
	/// (object will be shared by all the handlers of an error)
	/// </summary>
	public class BrowsingErrorArgs
	{
		/// <summary>
		/// Either entry or entryKey is set; EntryKey prefers the entry's own key.
		/// </summary>
		private IModelEntry entry;
		private Exception error;
		private IModelEntryKey entryKey;
		/// <summary>
		/// One instance goes through the whole chain, so a handler setting this to true stops every
		/// later handler.
		/// </summary>
		private bool stopProcessing = false;
		
		public BrowsingErrorArgs(IModelEntry modelEntry, Exception exception)
		{
			entry = modelEntry;
			error = exception;
		}
		
		public BrowsingErrorArgs(IModelEntry entry, Exception error, IModelEntryKey key)
		{
			this.entry = entry;
			this.error = error;
			this.entryKey = key;
		}
		
		/// <summary>
		/// Null when both the entry and the explicit key are null.
		/// </summary>
		public IModelEntryKey EntryKey { get { return entry != null ? entry.Key : entryKey; } }
		public IModelEntry Entry { get { return entry; } }
		public Exception Error { get { return error; } }
		public bool StopProcessing
		{
			get { return stopProcessing; }
			set { stopProcessing = value; }
		}
	}
}
