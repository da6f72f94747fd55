/*
 * A control that can be attached and freed, enabled or disabled, and that raises Action. IButton
 * adds visibility.
 */
using System;

namespace NORSALIO.Common.GUI
{
    public interface IActionControl
    {
        void Attach();
        void Free();

        bool Enabled { get; set; }
        event EventHandler Action;          
    }

    public interface IButton: IActionControl
    {
        bool Visible { set; get; }
    }    
}
