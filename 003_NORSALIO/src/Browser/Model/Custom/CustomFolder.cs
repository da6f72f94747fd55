/*
 * Abstract base for folders whose icon extractor, refresh support and owning browser extension
 * come from subclasses. It sends visitors to the CustomFolder overload of Visit. By default it
 * reports the general help chapter and support for file and folder actions, and subclasses may
 * override both.
 */
using NORSALIO.Browser.Extensions;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Common;

namespace NORSALIO.Browser.Model.Custom
{
	public abstract class CustomFolder : FolderBase
	{
		#region Sub-type abstract interface

		public abstract IIconExtractor GetIconExtractor(IImageListAdapter imageList, bool openedIcon);

		public abstract bool RefreshSupported { get; }
		public abstract IBrowserExtension Extension { get; }

		#endregion Sub-type abstract interface

		public CustomFolder(IModelEntryKey entryKey) : base(entryKey) {}

		#region FolderBase overrides

		public override void Accept(IFolderVisitor visitor)
		{
			visitor.Visit(this);
		}

		#endregion FolderBase overrides

		public virtual HelpChapters HelpChapter
		{
			get { return HelpChapters.GENERAL; }
		}

		public virtual bool FileFolderActionsSupported
		{
			get { return true; }
		}
	}
}
