namespace NORSALIO.Browser.Model.Utils
{
	/// <summary>
	/// Skeletal implementation of an IFolder, minimizes the effort required to implement this
	/// interface. Operations that are common to folder objects should be pulled up in this class
	/// to minimize the effort required to support new types of implementations.
	/// </summary>
	/// <remarks>
	/// You probably shouldn't have to ever extend this class directly, but instead
	/// extend 'FolderNavigatingEntry' or one of its subclasses.
	/// </remarks>
	public abstract class FolderBase : ModelEntryBase, IFolder
	{
		/// <summary>
		/// Accept(IModelEntryVisitor) is sealed in shape here to call the folder overload of Visit.
		/// </summary>
		public FolderBase(IModelEntryKey entryKey) : base(entryKey) {}
		public override void Accept(IModelEntryVisitor visitor)
		{ visitor.Visit(this); }
		public abstract void Accept(IFolderVisitor visitor);
	}
}
