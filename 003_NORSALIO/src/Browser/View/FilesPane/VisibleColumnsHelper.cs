/*
 * Lists the five column kinds in one fixed order: name, size, type, modified, created.
 */
using NORSALIO.Common;

namespace NORSALIO.Browser.View.FilesPane
{
	public class VisibleColumnsHelper
	{
		public static VisibleColumns[] ColumnsSequence = new VisibleColumns[]{
			VisibleColumns.NAME, VisibleColumns.SIZE, VisibleColumns.TYPE,
			VisibleColumns.MODIFIED, VisibleColumns.CREATED
		};
	}
}
