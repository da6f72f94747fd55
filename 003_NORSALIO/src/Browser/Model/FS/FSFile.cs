/*
 * Represents a file-system file whose name, shell type name, creation and modification times and
 * size are fixed when it is built. Key narrows the base key to the FSObjectKey passed to the
 * constructor, and Path reads through that key. Visitors receive the entry through the
 * IFileVisitor overload.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Browser.Model.Utils;

namespace NORSALIO.Browser.Model.FS
{
	public class FSFile : FileBase
	{
		private string name = "";
		private UniversalDateTime created;
		private UniversalDateTime modified;
		private long size = 0;
		private string type;
		
		public FSFile(FSObjectKey key, string name, string type, UniversalDateTime created, UniversalDateTime modified, long size)
			 : base(key)
		{
			this.name = name;
			this.created = created;
			this.modified = modified;
			this.size = size;
			this.type = type;
		}

		public FSObjectKey Key { get { return (FSObjectKey) base.Key; } }
		public override string Name { get { return name; } }
		public override long Size { get { return size; } }
		public override UniversalDateTime Created { get { return created; } }
		public override UniversalDateTime Modified { get { return modified; } }
		public override string Type { get { return type; } }
			
		public override void Accept(IFileVisitor visitor)
		{ visitor.Visit(this); }
		
		/// <summary>
		/// Name and type are joined with " : ", for example "notes.txt : Text Document".
		/// </summary>
		public override string ToString()
		{
			string[] values = new string[] { Name, Type };
			return Common.StringUtils.Smart.Join(Common.CollectionUtils.New.List(values), " : ");
		}
		
		public string Path
		{
			get
			{
				return Key.Path;
			}
		}
	}
}
