/*
 * Selection provider with a fixed state: the focused area always reads as FocusedArea.OTHER and
 * the selection always reads as Selection.Empty.
 */
using System;

namespace NORSALIO.Browser.Dummy
{
	class DummySelectionProvider : ISelectionProvider
	{
		public event Action<FocusedArea> FocusedAreaChanged;
		public FocusedArea FocusedArea { get { return FocusedArea.OTHER; } }
		public event Action<Selection> SelectionChanged;
		public Selection Selection { get { return Selection.Empty; } }
		
		public void ToDisableEventNotUseWarnings()
		{
			FocusedAreaChanged(FocusedArea.OTHER);
			SelectionChanged(null);
		}
	}
}
