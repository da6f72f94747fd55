/*
 * Toolbar view whose Dispose does nothing and whose post-processor setter drops its value; the
 * getter returns CollectionUtils.ApplyTo<IconComboItem>.Nothing.
 */
using System;
using vbAccelerator.Components.Controls;
using NORSALIO.Common;
using NORSALIO.Browser.View.Toolbar;

namespace NORSALIO.Browser.Dummy
{
	class DummyToolbarView : IToolbarView, IDisposable 
	{
		public void Dispose()
		{}

		public Action<IconComboItem> ComboBoxItemPostProcessor
		{
			get
			{
				return Common.CollectionUtils.ApplyTo<IconComboItem>.Nothing;
			}
			
			set { }
		}
	}
}
