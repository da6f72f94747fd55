/*
 * A form that other code shows as an owned panel and that reports its closing through the
 * PanelClosed event instead of really closing. Configure should be called before Show: it stores
 * the owner that Show passes to the base Show, and it hooks the owner's Activated event. Whenever
 * the owner is activated, or Close is called, ClosePanel hides the panel and raises PanelClosed
 * with Cancel. Subclasses report OK or Cancel through ClosePanel themselves. Dispose unhooks the
 * Activated handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Common.GUI.ModelessPanel
{
	public class ModelessPanel : Form, IModelessPanel
	{
		private Form _parentForm;

		public event Action<DialogResult> PanelClosed;

        public void Configure(Form parentForm)
        {
            _parentForm = parentForm;
            if (parentForm != null)
            {
                // Activating the owner, for example by clicking on it, dismisses the panel with
                // Cancel; each call to Configure subscribes once more.
                parentForm.Activated += CloseChild;
            }
        }

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components=null;

		public ModelessPanel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void CloseChild(Object sender, EventArgs e)
		{
			ClosePanel(DialogResult.Cancel);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(_parentForm != null)
			{
				_parentForm.Activated -= CloseChild;
			}
			if(disposing)
			{
				if(components!=null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region IModelessPanel implementation
        Point IModelessPanel.Location { get => Location; set => Location = value; }

        /// <summary>
        /// This hides Form.Close, so callers using this type or IModelessPanel get a hidden panel
        /// and a Cancel result, not a disposed form.
        /// </summary>
        public void Close()
		{
			ClosePanel(DialogResult.Cancel);
		}

		public void Show()
		{
			BeforeShow();
			base.Show(_parentForm);
		}
		#endregion
		
		/// <summary>
		/// Hook for subclasses, run just before each showing.
		/// </summary>
		protected virtual void BeforeShow() { }


		/// <summary>
		/// Сигнализирует о закрытии панели с результатом ok или cancel
		/// </summary>
		/// <param name="result"></param>
		protected void ClosePanel(DialogResult result)
		{
			// The panel is hidden before PanelClosed is raised, so handlers already see it hidden.
			Hide();
			Fire.Event<DialogResult, DialogResult>(PanelClosed, result);
		}

		private void OnPaint(object sender, PaintEventArgs e)
		{
			// Width-1 and Height-1 keep the one-pixel frame inside the client area; at the
			// designer's 292 by 273 client size, it spans from 0,0 to 291,272.
			e.Graphics.DrawRectangle(Pens.Black, 0,0,(Width-1), (Height-1));
		}

        protected sealed override void OnClosing(CancelEventArgs e)
        {
            // Any close request outside ClosePanel is refused, and the owner is closed instead;
            // the override is sealed so subclasses cannot change this.
            e.Cancel = true;
            _parentForm.Close();
        }

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ModelessPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.ControlBox = false;
			this.Name = "ModelessPanel";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "ModelessPanel";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
