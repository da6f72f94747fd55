/*
 * Chooses an icon extractor for an attachment by double dispatch. CreateExtractor stores the image
 * list, and the attachment calls back the Visit overload for its own class. That overload leaves
 * its extractor in a field, which CreateExtractor then returns.
 */
using System.IO;
using NORSALIO.Browser.Model.FS;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;

namespace NORSALIO.Common.Distribution
{
	/// <summary>
	/// Responsible for returning the icon extractor for attachments
	/// </summary>
	public class AttachmentIconExtractorFactory : IAttachmentVisitor
	{
		public IIconExtractor CreateExtractor( IAttachment attachment, IImageListAdapter imageList )
		{
			adapter = imageList;
			attachment.Accept( this );
			return iconExtrator;			
		}
					
		#region IAttachmentVisitor Members

		public void Visit( LocalAttachment att )
		{
		    if (att.Type == FileFolderType.File)
			{
				iconExtrator = new FileIconExtractor(att.Path, adapter);
			}
			else
			{
			    string folderPath = att.Path;
			    // A local folder that no longer exists is shown with the temporary folder's icon
			    // instead.
			    if (!Directory.Exists(folderPath))
			    {
			        folderPath = Path.GetTempPath();
			    }

			    iconExtrator = new FolderIconExtractor(FSObjectKey.FromPath(folderPath), adapter);
			}
		}

		public void Visit( RemoteAttachment att )
		{
		    if (att.Type == FileFolderType.File)
                iconExtrator = new FileIconExtractor(att.Name, adapter);
		    else
                iconExtrator = new THRUFolderIconExtractor((int) att.Type, adapter, false);
		}
		
		#endregion

		/// <summary>
		/// These fields are shared by CreateExtractor and the Visit methods, so each call
		/// overwrites the previous result.
		/// </summary>
		private IIconExtractor iconExtrator = null;
		private IImageListAdapter adapter = null;
    }
}
