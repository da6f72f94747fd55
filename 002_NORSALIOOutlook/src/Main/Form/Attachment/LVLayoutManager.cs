/*
 * Arranges list view items into rows, resizes the list view to fit the row count, and moves form
 * controls below it by the change in height. The row count is capped at RowsCount, plus one extra
 * row when any item is wider than the view.
 */
using System.Windows.Forms;
using NORSALIO.Common.GUI;
using NORSALIO.Outlook.Common;
using MSForms;

namespace NORSALIO.Outlook.Main.Form.Attachment
{

	public class LVLayoutManager
	{
		private int rowHeight = 40;
        private int rowsCount = 3;
		private int itemsSpacing = 20;
		private const string MESSAGE_CONTROL_NAME = "Message";
		
		
		private const int LV_DELTA = 20;
		
		public LVLayoutManager (int rowHeight)
		{
			this.rowHeight = rowHeight;
		}

	    public LVLayoutManager()
	    {
	    }
	    
	    public int RowsCount
	    {
	        get
	        {
	            return rowsCount;
	        }
	        set
	        {
	            rowsCount = value;
	        }
	    }

	    public int ItemsSpacing
		{
			get
			{
				return itemsSpacing;
			}
			set
			{
				itemsSpacing = value;
			}
		}

	    public void DoLayoutAndShiftControls(IListViewAdapter lv, Controls formControls)
		{
			float height = lv.Height;
			
			// The old height is read first because DoLayout overwrites it; the baseline is the old
			// bottom edge.
			int diff = DoLayout(lv);
			
			if (diff != 0)
			{
				ShiftControls(formControls, diff, lv.Top + height);
			}
		}

	    public int DoLayout(IListViewAdapter lv)
		{
			
			float width = lv.Width;
			float height = lv.Height;
		
			//Lay out the items and get the number of rows
			int rows = LayoutItems(lv.ListItems, width);
			
			//Apply Height through External interface
			lv.Height = rows * rowHeight;
			
			// Rows that the old height represented. The difference is how many rows the list grew
			// or shrank.
			int prevRows = CalcRows(height);
			return rows - prevRows;
		}

		private void ShiftControls(Controls controls, int shift, float baseLine)
		{
			
			foreach (IControl c in controls)
			{
				float curTop = c.Top;
				if (curTop >= baseLine)
				{
					// Negative shifts move controls up and also grow the Message control, since
					// any height exceeds a negative number. For example, shift -1 at rowHeight 40
					// moves it up 40 and makes it 40 taller.
					int height = shift*rowHeight;
					c.Top = curTop + height;
					if (c.Name.Equals(MESSAGE_CONTROL_NAME))
					{
						if (c.Height > height)
						{
							c.Height -= height;
						}
					}
				}
			}
		}

		private int CalcRows(float height)
		{
		    if ((int) height%rowHeight == 0)
		        return (int) height/rowHeight;
		    // With rowHeight 40 and 3 rows, a height of 90 gives 3 and 130 gives 3 (capped). Exact
		    // multiples are not capped, so 200 gives 5.
		    return (int) height/rowHeight + 1 <= rowsCount ? (int) height/rowHeight + 1 : rowsCount;
		}

		public int RowHeight
		{
			get
			{
				return rowHeight;
			}
			set
			{
				this.rowHeight = value;
			}
		}
		
		private int LayoutItems(IListViewItemsAdapter items, float width) 
		{
			int rows = 1;
			int left = 0;
			
			int top = 0;
			
			bool isFirstItem = true;

		    bool isTooBig = false;
		    
			foreach (IListViewItemAdapter currentItem in items)
			{
				if (currentItem != null)
				{
				    if (currentItem.Width > width)
				    {
				        isTooBig = true;
				    }
				    
					// With width 300, spacing 20 and items 120 wide, the first two sit at 0 and
					// 125, and the third wraps to row 2.
					if (left + currentItem.Width > width - ItemsSpacing)
					{
						left = 0;
						if (!isFirstItem)
						{
							rows++;
							top += rowHeight;
						}
					}
					
					currentItem.SetLocation(left, top);
					left += (int) currentItem.Width + 5;
					isFirstItem = false;
				}
			}

            return System.Math.Min(rows, rowsCount) + (isTooBig? 1 : 0);
		}
	}
}
