/*
 * Builds the list view's detail columns and keeps their widths across rebuilds. CreateColumns
 * clears the list and adds one header per COLUMNS_SPEC entry whose flag is set in visibleColumns,
 * tagging each header with its VisibleColumns value and raising ColumnAdd for it. Widths come from
 * columnSizes. SaveColumnSizes fills it from the current headers when the list is in Details view;
 * when it is empty, InitColumnSizes derives it from the list width and columnRatios. Calling
 * SaveColumnSizes before CreateColumns keeps widths the user has resized.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;
using static NORSALIO.Platform.ShellDll;
using NORSALIO.Browser;
using NORSALIO.Browser.View.Utils;
using Application=System.Windows.Forms.Application;
using System.Runtime.CompilerServices;

namespace NORSALIO.Browser.View.FilesPane
{
   public class ColumnsTracker: IDisposable
   {
      private const int MIN_LISTVIEW_WIDTH = 350;
      private const int DEFAULT_COLUMN_WITH =100;
      
      public class ColumnSpec
      {
         public VisibleColumns name;
         public HorizontalAlignment align;
         public string title;
         
         public ColumnSpec(VisibleColumns name, HorizontalAlignment align, string title)
         {
            this.name = name;
            this.align = align;
            this.title = title;
         }
      }
      
      public static readonly ColumnSpec[] COLUMNS_SPEC = new
         ColumnSpec[]
         {
            new ColumnSpec(VisibleColumns.NAME, HorizontalAlignment.Left, "Name"),
            new ColumnSpec(VisibleColumns.SIZE, HorizontalAlignment.Right, "Size"),
            new ColumnSpec(VisibleColumns.TYPE, HorizontalAlignment.Left, "Type"),
            new ColumnSpec(VisibleColumns.MODIFIED, HorizontalAlignment.Left, "Modified"),
            new ColumnSpec(VisibleColumns.CREATED, HorizontalAlignment.Left, "Created")
         };
      
      private ListView list;

      private Dictionary<VisibleColumns, int> columnSizes =
         new Dictionary<VisibleColumns, int>();
      
      /// <summary>
      /// Share of the list width each column gets when no widths are saved; the shares add up to
      /// 0.97, not 1.
      /// </summary>
      private Dictionary<VisibleColumns, double> columnRatios =
         new Dictionary<VisibleColumns, double>();
      
      private Action<ColumnHeader> columnAdd;
      private VisibleColumns visibleColumns = VisibleColumns.ALL;
      
      
      public ColumnsTracker(ListView list)
      {
         this.list = list;
         columnRatios.Add(VisibleColumns.NAME,     0.28);
         columnRatios.Add(VisibleColumns.SIZE,     0.14);
         columnRatios.Add(VisibleColumns.TYPE,     0.19);
         columnRatios.Add(VisibleColumns.CREATED,  0.18);
         columnRatios.Add(VisibleColumns.MODIFIED, 0.18);
      }
      
      public void SaveColumnSizes()
      {
         if (this.list.View == System.Windows.Forms.View.Details)
         {
            columnSizes.Clear();
            foreach (ColumnHeader column in this.list.Columns)
            {
               // Tag holds the VisibleColumns value set in AddColumnIfNeeded, so this cast assumes
               // every header was added by this class.
               VisibleColumns name = (VisibleColumns) column.Tag;
               this.columnSizes[name] = column.Width;
            }
         }
      }

      public void CreateColumns()
      {
         if (columnSizes.Count == 0)
         {
            InitColumnSizes();
         }
         this.list.Columns.Clear();
         foreach (ColumnSpec spec in COLUMNS_SPEC)
         {
            AddColumnIfNeeded(spec.name, spec.align, spec.title);
         }
      }


      /// <summary>
      /// Gives the position in COLUMNS_SPEC, not in list.Columns; the two differ when an earlier
      /// column is hidden. Returns -1 for a value not in the spec.
      /// </summary>
      public int GetColumnIndex(VisibleColumns name)
      {
         for (int i = 0; i < COLUMNS_SPEC.Length; i++)
         {
            if (COLUMNS_SPEC[i].name == name) return i;
         }
         return -1;
      }

      private void InitColumnSizes()
      {
         foreach (VisibleColumns column in VisibleColumnsHelper.ColumnsSequence)
         {
            // Widths below 350 are raised to 350, so with a 200-pixel list NAME gets round(350 ×
            // 0.28) = 98 and TYPE gets round(66.5) = 66, since Math.Round rounds halves to even.
            int width = (this.list.Width < MIN_LISTVIEW_WIDTH) ? MIN_LISTVIEW_WIDTH : this.list.Width;
            columnSizes[column] = (int) Math.Round(width * columnRatios[column]);
         }
      }
      
      private void AddColumnIfNeeded(VisibleColumns column,
                                    HorizontalAlignment alignment,
                                    String text)
      {
         if ((this.visibleColumns & column) != 0)
         {
            // A column with no saved width falls back to 100, such as one that was hidden when
            // SaveColumnSizes last cleared and refilled the sizes.
            int width = columnSizes.ContainsKey(column) ? columnSizes[column] : DEFAULT_COLUMN_WITH;
            ColumnHeader columnHeader = this.list.Columns.Add(text, width, alignment);
            columnHeader.Tag = column;
            Fire.Event(columnAdd, columnHeader);
         }
      }
      
      public void Dispose()
      {
      }

      /// <summary>
      /// Adding and removing handlers lock on the instance through MethodImplOptions.Synchronized.
      /// </summary>
      public event Action<ColumnHeader> ColumnAdd
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { columnAdd += value; }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { columnAdd -= value; }
      }
   }
}
