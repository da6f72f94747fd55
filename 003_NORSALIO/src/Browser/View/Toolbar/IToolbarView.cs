/*
 * Toolbar view that exposes a post-processing hook for its combo box items.
 */
using System;
using vbAccelerator.Components.Controls;

namespace NORSALIO.Browser.View.Toolbar
{
    public interface IToolbarView : IDisposable
    {
        Action<IconComboItem> ComboBoxItemPostProcessor { get; set; }
    }
}
