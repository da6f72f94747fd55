/*
 * Builds a TableLayoutPanel from a display template. The optional top and bottom controls each get
 * a full-width row, and the middle row holds the optional left and right controls around the
 * center. The center row and column take 100 percent of the space, while the edge rows and columns
 * are autosized.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NORSALIO.Common.Utils;

namespace NORSALIO.Browser.View.FilesPane
{
	class FilesPaneLayoutManager
	{
		public event Action<DisplayFolderEventArgs> DisplayFolder;

		TableLayoutPanel panel;

		private FilesPaneDisplayTemplate currentTemplate = new FilesPaneDisplayTemplate();

		public FilesPaneLayoutManager(TableLayoutPanel panel)
		{
			this.panel = panel;
		}

		public void Layout(FilesPaneDisplayTemplate template)
		{
			// When the templates are equal, the same controls are not cleared and added again. The
			// new template is stored only after a rebuild, so the next comparison is against what
			// is actually shown.
			if (!currentTemplate.IsEqual(template))
			{
				panel.Controls.Clear();
				SetDimensions(template);
				FillControls(template);
				currentTemplate = template;
			}
		}

		void SetDimensions(FilesPaneDisplayTemplate template)
		{
			// The counts start at 1 for the center. For example, a top and a left control give 2
			// rows and 2 columns, and an empty template gives 1 by 1.
			int row = 1, column = 1;
			if (template[FilesPaneAreaPosition.Top	] != null) row++;
			if (template[FilesPaneAreaPosition.Bottom] != null) row++;
			if (template[FilesPaneAreaPosition.Left	] != null) column++;
			if (template[FilesPaneAreaPosition.Right	] != null) column++;

			panel.RowCount = row;
			panel.ColumnCount = column;

			UpdateStyles(panel.RowStyles, row, delegate(SizeType type, float height) { return new RowStyle(type, height); });
			UpdateStyles(panel.ColumnStyles, column, delegate(SizeType type, float width) { return new ColumnStyle(type, width); });

			// With a single edge placed after the center, the center is the first row or column.
			if (row == 2 && template[FilesPaneAreaPosition.Top	] == null)
			{
				panel.RowStyles[0] = new RowStyle(SizeType.Percent, 100f);
				panel.RowStyles[1] = new RowStyle(SizeType.AutoSize, 0f);
			}
			if (column == 2 && template[FilesPaneAreaPosition.Left	] == null)
			{
				panel.ColumnStyles[0] = new ColumnStyle(SizeType.Percent, 100f);
				panel.ColumnStyles[1] = new ColumnStyle(SizeType.AutoSize, 0f);
			}
		}

		void FillControls(FilesPaneDisplayTemplate template)
		{
			int row = 0, column = 0;

			// The row counter moves on only when a top control exists, so the middle row is 1 with
			// a top and 0 without. Each placed left or center control moves the column on, so with
			// no left control the center lands in column 0.
			PlaceInRow(template[FilesPaneAreaPosition.Top	], row, delegate { row++; });

			PlaceInColumn(template[FilesPaneAreaPosition.Left	], row, column, delegate { column++; } );
			PlaceInColumn(template[FilesPaneAreaPosition.Center], row, column, delegate { column++; } );
			PlaceInColumn(template[FilesPaneAreaPosition.Right	], row, column, delegate { } );
			row++;

			PlaceInRow(template[FilesPaneAreaPosition.Bottom], row, delegate { } );
		}

		void PlaceInRow(Control control, int row, NoArgsAction action)
		{
			if (control != null)
			{
				panel.Controls.Add(control);
				panel.SetRow(control, row);
				// ColumnCount has already been set by SetDimensions, so spanning it makes the top
				// and bottom controls reach across every column.
				panel.SetColumnSpan(control, panel.ColumnCount);
				action();
			}
		}

		void PlaceInColumn(Control control, int row, int column, NoArgsAction action)
		{
			if (control != null)
			{
				panel.Controls.Add(control);
				panel.SetRow(control, row);
				panel.SetColumn(control, column);
				action();
			}
		}

		/// <summary>
		/// Builds count styles with the 100 percent style in the middle and autosize styles added
		/// alternately at the front and at the back. Count 3 goes [P] to [A,P] to [A,P,A]. Count 2
		/// gives [A,P], which fits only a top or left edge, so SetDimensions corrects the other
		/// case.
		/// </summary>
		void UpdateStyles(TableLayoutStyleCollection styleCollection, int count, BinaryConverter<SizeType, float, TableLayoutStyle> CreateStyle)
		{
			List<TableLayoutStyle> styles = new List<TableLayoutStyle>(count);

			styles.Add(CreateStyle(SizeType.Percent, 100f));
			count--;
			bool insertAtBegin = true;
			while (count > 0)
			{
				int insertIndex = insertAtBegin ? 0 : styles.Count;
				styles.Insert(insertIndex, CreateStyle(SizeType.AutoSize, 0f));
				count--;
				insertAtBegin = ! insertAtBegin;
			}

			styleCollection.Clear();
			styles.ForEach(delegate(TableLayoutStyle style) { styleCollection.Add(style); });
		}
	}
}
