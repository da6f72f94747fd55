/*
 * Maps files-pane area positions to the controls placed there through the indexer. IsEqual
 * compares two templates by their map contents, which lets the layout manager skip a rebuild when
 * nothing has changed.
 */
using System.Collections.Generic;

using System.Windows.Forms;

using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Browser.View.FilesPane
{
	public class FilesPaneDisplayTemplate
	{
		private Dictionary<FilesPaneAreaPosition, Control> controls = new Dictionary<FilesPaneAreaPosition, Control>();

		public Control this[FilesPaneAreaPosition position]
		{
			get { return Map.Get(controls, position); }
			set { Map.Add(controls, position, value); }
		}

		public bool IsEqual(FilesPaneDisplayTemplate otherTemplate)
		{
			return Are.Equal(controls, otherTemplate.controls);
		}
	}
}
