/*
 * Carries a rename request. The entry, its parent folder and the proposed name are fixed at
 * construction. Handlers may set two values: Cancel, to stop the rename, and a maximum name
 * length, which is zero by default.
 */
using System;
using NORSALIO.Browser.Model;

namespace NORSALIO.Browser.View
{
	/// <summary>
	/// <c>Explorer</c> specific arguments of the Rename action.
	/// </summary>
	public class RenameEventArgs : EventArgs
	{
		private IFolder parentFolder;
		private IModelEntry entry;
		private string name;
		private bool cancel = false;
		private int maxNameLength = 0;

		public RenameEventArgs(IFolder parentFolder, IModelEntry entry, string name)
		{
			this.parentFolder = parentFolder;
			this.entry = entry;
			this.name = name;
		}

		public IFolder ParentFolder
		{
			get { return parentFolder; }
		}
		
		public IModelEntry Entry
		{
			get { return entry; }
		}

		public string Name
		{
			get { return name; }			
		}

		public bool Cancel
		{
			get { return cancel; }
			set { cancel = value; }
		}

		public int MaxNameLength 
		{
			get { return maxNameLength; }
			set { maxNameLength = value; }
		}
	}
}
