using System;

namespace NORSALIO.Browser.Model.Utils
{
	/// <summary>
	/// Skeletal implementation of an IFile, minimizes the effort required to implement this interface.
	/// Operations that are common to file objects should be pulled up to this class to minimize the
	/// effort required to support new types of implementations.
	/// </summary>
	/// <remarks>
	/// You probably shouldn't have to ever extend this class directly, but instead
	/// extend 'FolderNavigatingEntry' or one of its subclasses.
	/// </remarks> 
	public abstract class FileBase : ModelEntryBase, IFile
	{
		/// <summary>
		/// Both Accept overloads dispatch to Visit(this), so visitors see the file as a file.
		/// </summary>
		public FileBase(IModelEntryKey entryKey) : base(entryKey) {}
		public abstract long Size { get; }
		public abstract string Type { get; }
		public override void Accept(IModelEntryVisitor visitor)
		{ visitor.Visit(this); }
		public abstract void Accept(IFileVisitor visitor);
	}
}
