/*
 * Base for model entries. It holds the key given at construction and bases identity on that key
 * alone. Two entries with equal keys are equal and hash alike, whatever their type or name.
 * DisplayName defaults to Name.
 */
using System;
using NORSALIO.Common;

namespace NORSALIO.Browser.Model.Utils
{
	public abstract class ModelEntryBase : IModelEntry 
	{
		private IModelEntryKey key;
		
		public IModelEntryKey Key { get { return key; } }
		public abstract string Name { get; }
		public virtual string DisplayName { get { return this.Name; } }
		public abstract UniversalDateTime Created { get; }
		public abstract UniversalDateTime Modified { get; }
		public abstract void Accept(IModelEntryVisitor visitor);
		
		public ModelEntryBase(IModelEntryKey entryKey)
		{ key = entryKey; }
		
		public override bool Equals(object obj)
		{
			IModelEntry entry = obj as IModelEntry;
			if (entry == null) { return false; }
			return key.Equals(entry.Key);
		}
		
		public override int GetHashCode()
		{ return key.GetHashCode(); }
	}
}
