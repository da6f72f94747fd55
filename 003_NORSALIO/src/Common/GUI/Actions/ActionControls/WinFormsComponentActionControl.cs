/*
 * Base for action controls that wrap a WinForms component. It tracks the component's disposal,
 * exposes an Action event, and lets subclasses connect their own component event to FireEvent
 * through Subscribe and Unsubscribe. Attach and Free do nothing once the component is disposed, so
 * a disposed component is never touched.
 */
using System;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Common.GUI.Actions.ActionControls
{
	public abstract class WinFormsComponentActionControl : IActionControl
	{
		private System.ComponentModel.Component component;
		private EventHandler actionEvent;
		public abstract bool	Enabled		{get;set;}
		public abstract bool	Visible		{get;set;}

		public WinFormsComponentActionControl(System.ComponentModel.Component component)
		{
			this.component = component;
			component.Disposed += new EventHandler(OnDisposed);
		}

		private bool disposed = false;
		private void OnDisposed(object sender, EventArgs e)
		{
			disposed = true;
		}
		public bool Disposed { get { return disposed; } }

		#region Implementation of IActionControl

		public event EventHandler Action
		{
			add	  { actionEvent += value;  }
			remove { actionEvent -= value; }
		}

		protected void FireEvent(object sender, EventArgs args)
		{
			Fire.Event(actionEvent, sender, args);
		}

		public void Attach()
		{
			if(!disposed)
			{
				Subscribe();
			}
		}

		public void Free()
		{
			if(!disposed)
			{
				// Removing a newly built delegate works because delegate removal matches by target
				// and method, not by instance.
				component.Disposed -= new EventHandler(OnDisposed);
				Unsubscribe();
			}
		}

		#endregion

		protected abstract void Subscribe();
		protected abstract void Unsubscribe();
	}
}
