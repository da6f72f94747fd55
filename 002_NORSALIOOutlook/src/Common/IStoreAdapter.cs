/*
 * Adapters over a native list view. The view exposes its window handle, size and top edge, plus a
 * counted, enumerable item collection. Each item exposes its geometry and text and can be moved to
 * integer coordinates.
 */
using System;
using System.Collections;

namespace NORSALIO.Outlook.Common
{
	[System.Runtime.InteropServices.GuidAttribute("631301B6-19E2-308C-A1C3-8CE7DD873FE4")]
	public interface IListViewAdapter
	{
		IntPtr LVHandle
		{
			get;
		}

		float Width
		{
			get;
			set;
		}

		float Height
		{
			get;
			set;
		}

		float Top
		{
			get;
		}

		IListViewItemsAdapter ListItems
		{
			get;
		}
	}

	public interface IListViewItemsAdapter: IEnumerable
	{
		int Count
		{
			get;
		}
	}

	public interface IListViewItemAdapter
	{
		float Width
		{
			get;
		}

		float Top
		{
			get;
			set;
		}

		float Height
		{
			get;
		}

		float Left
		{
			get;
			set;
		}
		
		string Text
		{
			get;
		}

		void SetLocation(int x, int y);
	}
}
