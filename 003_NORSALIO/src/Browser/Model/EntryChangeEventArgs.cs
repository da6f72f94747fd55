/*
 * Immutable event payload that pairs a model entry with a read-only list of its children, both
 * kept exactly as passed to the constructor.
 */
using System.Collections.ObjectModel;

namespace NORSALIO.Browser.Model
{
	public class EntryChangeEventArgs
	{
		private IModelEntry entry;
		private ReadOnlyCollection<IModelEntry> children;

		public EntryChangeEventArgs(IModelEntry entry, ReadOnlyCollection<IModelEntry> children)
		{
			this.entry = entry;
			this.children = children;
		}

		public IModelEntry Entry
		{
			get
			{
				return entry;
			}
		}

		public ReadOnlyCollection<IModelEntry> Children
		{
			get
			{
				return children;
			}
		}
	}
}
