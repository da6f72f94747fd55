/*
 * Represents a file or folder on the local disk, tracking whether it has been uploaded and the ID
 * it received. It starts with ID -1, changes state through Uploaded, Error or OutboxChanged, and
 * serializes as four named values. Equality and hashing use the path alone.
 */
using System;
using System.Runtime.Serialization;
using NORSALIO.Browser.Model.FS;
using NORSALIO.Common.StringUtils;

namespace NORSALIO.Common.Distribution
{
	[Serializable]
	public class LocalAttachment : IAttachment, ISerializable
	{
        /// <summary>
        /// The keys read here must match those written by GetObjectData.
        /// </summary>
        private LocalAttachment(SerializationInfo info, StreamingContext context)
        {
            path = info.GetString("path");
            id = info.GetInt32("id");
            status = (LocalAttachmentStatus) info.GetValue("status", typeof (LocalAttachmentStatus));
            type = (FileFolderType) info.GetValue("type", typeof(FileFolderType));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("path", path);
            info.AddValue("id", id);
            info.AddValue("status", status);
            info.AddValue("type", type);
        }

        public LocalAttachment(FSFile file) : this( FileFolderType.File, file.Key )
		{}


		/// <summary>
		/// A folder keeps its own Type, while the file constructor always uses File.
		/// </summary>
		public LocalAttachment(FSFolder folder) : this(folder.Type, folder.Key)
		{}


		public LocalAttachment(FileFolderType type, FSObjectKey key)
		{
			this.type = type;
		    path = key.Path;
			id = NOT_UPLOADED_ID;			
		}

        private const int NOT_UPLOADED_ID = -1;

		private int id;
        private FileFolderType type;

        private LocalAttachmentStatus status = LocalAttachmentStatus.NOT_UPLOADED;
		private string path = "";

		#region IAttachment Members
		
		public FileFolderType Type
		{
			get 
			{
				return type;
			}
		}

		public int Id 
		{
			get 
			{
				return id;
			}
		}
		
		public string Name
        {
            get { return FilePathUtil.ExtractFileOrFolderName(path); }
        }
		
		public LocalAttachmentStatus Status 
		{
			get
			{
				return status;
			}
		}
		
		/// <summary>
		/// Example: Uploaded(42) sets Id to 42 and makes IsCreatedOnServer true; a later
		/// OutboxChanged restores -1 and NOT_UPLOADED.
		/// </summary>
		public void Uploaded( int remoteId )
		{
			status = LocalAttachmentStatus.UPLOADED;
			id = remoteId;			
		}

		public void Error()
		{
			// The ID is left as it was.
			status = LocalAttachmentStatus.UPLOAD_FAILED;
		}

		public void OutboxChanged()
		{
			status = LocalAttachmentStatus.NOT_UPLOADED;
			id = NOT_UPLOADED_ID;
		}

		public bool IsCreatedOnServer
		{
			get
			{
				return status == LocalAttachmentStatus.UPLOADED;
			}
		}
		
		public void Accept( IAttachmentVisitor visitor )
		{
			visitor.Visit( this );
		}

		#endregion	

		public string Path
		{
			get { return path; }
		}

        public override int GetHashCode()
        {
            return path.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Only the path is compared, using ordinary case-sensitive string equality, so status,
            // ID and type are ignored; GetHashCode hashes the same path to stay consistent.
            if ( ReferenceEquals(this, obj) ) return true;
            LocalAttachment attachment = obj as LocalAttachment;
            if ( attachment == null ) return false;
            if ( !object.Equals(path, attachment.path) ) return false;
            return true;
        }

        public override string ToString()
        {
            return path;
        }

        /// <summary>
        /// Takes the attachment as its argument, matching the Predicate&lt;LocalAttachment&gt;
        /// shape used for list searches.
        /// </summary>
        public static bool UploadFailed(LocalAttachment attachment)
        {
            return attachment.Status == LocalAttachmentStatus.UPLOAD_FAILED;
        }
    }
}
