/*
 * Adapts a list view and its items to float geometry: the view exposes its handle, size, borders
 * and a Scrollable switch, and its countable, enumerable items can be moved through Left/Top or
 * SetLocation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace NORSALIO.Common.GUI
{
	/// <summary>
	/// The fixed Guid keeps this interface's COM identity the same across builds.
	/// </summary>
	[Guid("631301B6-19E2-308C-A1C3-8CE7DD873FE4")]
	public interface IListViewAdapter
	{
		IntPtr LVHandle { get; }
		float Width { get; set; }
		float Height { get; set; }
		float Top { get; }
		float BordersWidth { get; }
		IListViewItemsAdapter ListItems { get; }
		bool Scrollable { set; }
	}


	public interface IListViewItemAdapter
	{
		float Width { get; }
		float Top { get; set; }
		float Height { get; }
		float Left { get; set; }
		string Text { get; }

		void SetLocation(int x, int y);
		bool HasIcon { get; }
	}

	public interface IListViewItemsAdapter : System.Collections.IEnumerable
	{
		int Count { get; }
	}
}
