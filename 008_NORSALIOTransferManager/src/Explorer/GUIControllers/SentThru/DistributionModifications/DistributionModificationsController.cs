/*
 * Shows a tooltip-like modeless panel for a status-strip link label. Hovering over the label for
 * one second opens the panel above the right end of the status strip. The panel hides again when
 * the 15-second close timer ticks, or when the mouse leaves while that timer runs. A click opens
 * the panel with both timers stopped, so it stays up until the panel reports being closed. The
 * activeToolTip flag and the two timers carry this state between the event handlers, and
 * DistributionModificationsPanel sizes itself to the text it is given.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common.GUI.ModelessPanel;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.DistributionModifications
{
   public class DistributionModificationsController : IDistributionModificationsController, IDisposable
   {
      /// <summary>
      /// Must run before UpdateInfo, which uses linkLabel. The panel passed in is cast to
      /// IDistributionModificationsPanel and IModelessPanel when shown, so it has to implement
      /// both.
      /// </summary>
      public void Init( 
         ToolStripStatusLabel linkLabel, 
         Form parentForm, 
         StatusStrip statusStrip,
         Form distributionModificationPanel 
         )
      {
         this.distributionModificationPanel = distributionModificationPanel;
         this.parentForm = parentForm;
         this.statusStrip = statusStrip;
         this.linkLabel = linkLabel;

         linkLabel.MouseEnter += OnMouseEnter;
         linkLabel.MouseLeave += OnMouseLeave;
         linkLabel.Click += OnMouseClick;
         
         openTimer.Interval = 1000;
         openTimer.Tick += OnTickShow;
         
         closeTimer.Interval = 15000;
         closeTimer.Tick += OnTickClose;
      }

      /// <summary>
      /// Handles the panel's PanelClosed event. Resetting activeToolTip lets the next hover start
      /// the open timer again.
      /// </summary>
      private void ManualClose( DialogResult obj )
      {
         closeTimer.Stop();
         openTimer.Stop();
         activeToolTip = false;
      }

      /// <summary>
      /// Hides only a panel opened by hover or click. The timer itself keeps running, so later
      /// ticks do nothing while activeToolTip is false.
      /// </summary>
      private void OnTickClose( object sender, EventArgs e )
      {
         if ( activeToolTip )
         {
            activeToolTip = false;
            distributionModificationPanel.Visible = false;
         }
      }

      /// <summary>
      /// A null or empty text hides the label, so no hover can open an empty panel.
      /// </summary>
      public void UpdateInfo( string toolTipText )
      {
         this.toolTipText = toolTipText;
         linkLabel.Visible = ( toolTipText != null && toolTipText != "" );
      }

      /// <summary>
      /// The open timer is stopped first, so each hover shows the panel at most once.
      /// </summary>
      private void OnTickShow( object sender, EventArgs e )
      {
         openTimer.Stop();
         if ( !activeToolTip )
         {
            activeToolTip = true;
            ShowPanel();
            closeTimer.Start();
         }
      }


      /// <summary>
      /// The text is set before the panel is placed because SetText resizes the panel, and
      /// GetPanelLocation depends on that size.
      /// </summary>
      private void ShowPanel( )
      {     
         ( ( IDistributionModificationsPanel ) distributionModificationPanel ).SetText( toolTipText );
         distributionModificationPanel.Location = GetPanelLocation( );
         distributionModificationPanel.Show( parentForm );
         ((IModelessPanel)distributionModificationPanel).PanelClosed += ManualClose;
      }

      /// <summary>
      /// Aligns the panel's bottom-right corner with the status strip's top-right corner. For
      /// example, a strip at (0, 500) that is 800 wide and a panel of 300 by 40 give (500, 460) in
      /// the parent's client coordinates. That point is then converted to screen coordinates
      /// because the panel is a separate form.
      /// </summary>
      private Point GetPanelLocation( )
      {
         var left = statusStrip.Location.X + statusStrip.Width - distributionModificationPanel.Width;
         var top = statusStrip.Location.Y - distributionModificationPanel.Height;
         return parentForm.PointToScreen( new Point( left, top ) );
      }

      /// <summary>
      /// Starts the one-second delay only when no panel is up and no delay is already running, so
      /// repeated enters don't restart it.
      /// </summary>
      private void OnMouseEnter( object sender, EventArgs e )
      {
         if ( !activeToolTip && !openTimer.Enabled )
            openTimer.Start();
      }

      /// <summary>
      /// Leaving before the one-second delay cancels the open, and leaving while a hover-opened
      /// panel counts down closes it at once. After a click the close timer is stopped, so leaving
      /// keeps the panel open.
      /// </summary>
      private void OnMouseLeave( object sender, EventArgs e )
      {
         if ( !activeToolTip )
         {
            openTimer.Stop();
         }
         else
            if ( closeTimer.Enabled )
            {
               activeToolTip = false;
               closeTimer.Stop( );
               distributionModificationPanel.Visible = false;
            }
      }

      /// <summary>
      /// Stopping both timers pins the panel: with closeTimer off, neither OnTickClose nor
      /// OnMouseLeave hides it.
      /// </summary>
      private void OnMouseClick( object sender, EventArgs e )
      {
         closeTimer.Stop();
         openTimer.Stop();
         activeToolTip = true;
         if ( !distributionModificationPanel.Visible )
            ShowPanel();
      }

      /// <summary>
      /// True while the panel is shown by hover or click; every handler reads it to decide whether
      /// to open or close.
      /// </summary>
      bool activeToolTip = false;
      Timer openTimer = new Timer( );      
      Timer closeTimer = new Timer( );
      string toolTipText;
      StatusStrip statusStrip;
      Form distributionModificationPanel;
      ToolStripStatusLabel linkLabel;
      Form parentForm;

      public void Dispose( )
      {
      }
   }
   
   /// <summary>
   /// Специальный класс для отображения подсказки для маленьких подписей.
   /// Оригинальный код сдохнет в любом случае, ибо у нас слишком важные статус лабелы.
   /// А тут мы сами контролируем.
   /// </summary>
   public class DistributionModificationsPanel : ModelessPanel, IDistributionModificationsPanel
   {
      public DistributionModificationsPanel( )
      {
         InitializeComponent( );
      }

      public void SetText( string text )
      {
          label1.Text = text;
          UpdatePanelSize( );
      }

      /// <summary>
      /// label1 is AutoSize, so after SetText its size follows the text. The form gets 4 pixels
      /// more width than the label and a client height 10 more, so a 13-pixel-high label gives a
      /// client height of 23.
      /// </summary>
      private void UpdatePanelSize( )
      {
         Width = label1.Width + 4;
         
         var clientSize = ClientSize;
         clientSize.Height = label1.Height + 10;
         ClientSize = clientSize;
      }

      protected override void BeforeShow( )
      {
      }

      #region Windows Form Designer generated code


      protected override void Dispose( bool disposing )
      {
         if ( disposing && ( components != null ) )
         {
            components.Dispose( );
         }
         base.Dispose( disposing );
      }

      
      #region Component Designer generated code
      
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent( )
      {
         this.label1 = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(3, 3);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(1, 13);
         this.label1.TabIndex = 0;
         // 
         // DistributionModificationsPanel
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.SystemColors.Info;
         this.ClientSize = new System.Drawing.Size(455, 46);
         this.ControlBox = false;
         this.Controls.Add(this.label1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
         this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
         this.Name = "DistributionModificationsPanel";
         this.ShowInTaskbar = false;
         this.Text = "DistributionModificationsPanel";
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

      #endregion


      private System.Windows.Forms.Label label1;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
   }
    
}
