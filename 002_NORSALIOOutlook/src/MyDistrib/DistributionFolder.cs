/*
 * Hosts a distribution list above a preview pane, with a splitter between them, as a WinForms
 * control. The constructor gets its services from the add-in locator and subscribes to the
 * explorer's folder-deselect event. It then moves the state to CREATED and runs any load work that
 * OnLoad had to defer. LoadCompleted wires the preview pane and controller together and sets the
 * first layout. A FolderState value gates resizing and makes disposal run once.
 * DistributionFolderActions carries the actions that the controller returns for the preview pane's
 * controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using log4net;
using log4net.Util;

using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;
using NORSALIO.Framework;
using NORSALIO.Outlook.Common;
using NORSALIO.Outlook.Main;
using NORSALIO.Outlook.MyDistrib.PreviewPane;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.MyDistrib {

	public class DistributionFolder : UserControl {
		#region Folder state for disposal control
		/// <summary>
		/// The order of the values matters, because the code compares states with &lt; and &gt;,
		/// for example state &lt; DISPOSED.
		/// </summary>
		private enum FolderState {
			NOT_CREATED,
			CREATING,
			CREATED,
			INITIALIZED,
			DISPOSED
		}
		#endregion 

		#region Instance member variables
		private const int MIN_PREVIEWPANE_HEIGHT	= 60;

		private static readonly ILog log			= LogManager.GetLogger(typeof(DistributionFolder));

		// Saved distlist height in [0..1] range
		private static float previousDistListHeight	= 0;

		/// <summary>
		/// Fires EndResize once, which releases the window-update lock that BeginResize takes.
		/// </summary>
		private OneShotTimer resizeTimer			= new OneShotTimer(200);
		private IDistributionFolderControllerInit controller;
		private IExplorerProcessor explorer;
		private IUserMessage userMessage;
		private ISynchronizeInvoke invoker;
		private FolderState state					= FolderState.NOT_CREATED;
		private bool updateLocked					= false;

		/// <summary>
		/// Holds LoadCompleted when OnLoad runs before the constructor reaches CREATED.
		/// </summary>
		NoArgsAction load							= null;

		private System.Windows.Forms.ColumnHeader emptyColumn;
		private System.Windows.Forms.ColumnHeader iconColumn11;
		private System.Windows.Forms.ColumnHeader txtColumn;
		private System.Windows.Forms.ColumnHeader iconHeader12;
		private System.Windows.Forms.Splitter splitter;
		private DistributionsList distList;
		private NORSALIO.Outlook.MyDistrib.PreviewPane.PreviewPane previewPane;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructor
		public DistributionFolder() {
			try {
				state = FolderState.CREATING;
				
				InitializeComponent();

				using (AddinFinder finder = new AddinFinder()) {
					IServiceLocator locator = finder.Addin.Locator;

					userMessage = locator.GetObject<IUserMessage>("UserMessageWithReporting");
					IExplorersRegistry explorersReg = locator.GetObject<IExplorersRegistry>();
					explorer = explorersReg.ActiveExplorer;
					explorer.THRUFolderDeselected += OnFolderDeselected;
					controller = locator.GetObject<IDistributionFolderControllerInit>();
					invoker = locator.GetObject<ISynchronizeInvoke>("GuiThreadInvoker");
				}

				// Restores the shared ratio; for example, 0.5 with a Height of 704 gives a list
				// height of 352.
				if (previousDistListHeight != 0)
					distList.Height = (int)(Height*previousDistListHeight);

				// Resize event could be used instead of LayoutChanged, but it fires before real resize and our calculations get skewed
				resizeTimer.Tick += EndResize;

				state = FolderState.CREATED;
				// Runs any LoadCompleted that OnLoad deferred, then clears it so it cannot run a
				// second time.
				CollectionUtils.Fire.Event(load);
				load = null;
			}  catch (Exception e) {
				log.Error("Exception in DF constructor", e);
				// userMessage is still null if the failure came before it was resolved, so the
				// static error display is used instead.
				if (userMessage != null)
					userMessage.ShowError(e);
				else
					NORSALIO.Common.Show.Error(e);
			}
			log.Debug("Distribution folder constuctor end");
		}
		#endregion

		#region Events
		///<summary>
		///Handle the folder deselect event. 
		///<remark>Trouble with dispose. Outlook should call Dispose itself.</remark>
		///</summary>
		///<param name="unused"></param>
		private void OnFolderDeselected(IExplorerProcessor unused) {
			log.Debug("Dispose on folder deselect");
			// This guard matches the one in Dispose(bool), so a later Dispose call from the
			// container does nothing.
			if (!Disposing && state < FolderState.DISPOSED)
				// this will cause dispose of folder - looks like dispose is not called by Outlook
				Dispose();
		}

		// Deal with all tuff in actual OnLoad, when the Handle() is accessible
		private void Init() {
			try {
				// Reading Handle makes WinForms create the window handle before initialization
				// uses it.
				IntPtr h = Handle;
				log.Debug("OnLoad(): handle = " + h);
				Visible = false;
				log.Debug("Begin load distribution folder control");

				previewPane.FolderController	= controller;
				// The updater returned here is passed into controller.Init, so the preview pane
				// must be set up first.
				PreviewPaneUpdate ppUpdater		= previewPane.Init(userMessage, invoker);

				// The controller gets SwitchPreviewPane as a callback and returns the actions that
				// fill the preview pane's controls.
				DistributionFolderActions toolStripActions = 
					controller.Init(explorer, ppUpdater, SwitchPreviewPane);

				previewPane.AddControls(toolStripActions);

				using (WaitCursor.ForOL())
					controller.InitDistributionList(distList);

			} catch (Exception exc) {
				log.Debug("Error in load", exc);
				userMessage.ShowError(exc);
			} finally {
				// Runs even when initialization fails, so the control is shown and PerformResize
				// is no longer skipped.
				Visible				= true;
				state				= FolderState.INITIALIZED;
				PerformResize();
				log.Debug("End load distribution folder control");
			}
		}

		private void OnLoad(object sender, EventArgs e) {
			// If the constructor is still in CREATING, LoadCompleted is stored in load, and the
			// constructor fires it.
			if (state > FolderState.CREATING)
				// Folder ready
				LoadCompleted();
			else
				// Wait while folder initialized
				load = LoadCompleted;
		}

		// Called after Folder is initialized itself
		private void LoadCompleted() {
			Init();
			// set initial preview pane state
			SwitchPreviewPane(controller.PreviewPaneVisible);

			// The handler is attached only after the initial visibility and heights have been
			// applied.
			previewPane.Layout += OnLayoutPreviewPane;
		}

		// Show/hide preview pane
		private void SwitchPreviewPane(bool visible) {
			try {
				log.Debug("SwitchPreviewPane " + visible);

				if (visible) {
					if (previousDistListHeight != 0)
						distList.Height = (int)(Height * previousDistListHeight);
					else {
						// With no saved ratio, the height is split in half; with a Height of 704,
						// the list gets 349 and the pane gets 352.
						distList.Height = Height/2 - splitter.Height;
						previewPane.Height = Height/2;
					}
				} else 
					distList.Height = Height;

				previewPane.Visible = visible; 
				splitter.Visible = visible;

			} catch (Exception e) {
				log.Error("SwitchPreviewPane", e);
				NORSALIO.Common.Show.Error("Error switching preview pane", e);
			}
		}

		private void OnLayoutPreviewPane(object sender, LayoutEventArgs e) {
			// Calculate height ratio for resize. Do not ratio height -> remember ratio
			if (controller.PreviewPaneVisible) 
				previousDistListHeight = (float)distList.Height/Height;
		}

		private void OnResize(object sender, EventArgs e) {
			PerformResize();
		}

		private void PerformResize() {
			// Resize events before Init finishes are ignored, because the child controls are not
			// wired yet.
			if (state < FolderState.INITIALIZED)
				// Folder uninitialized - no calculations
				return;

			BeginResize();

			if (!previewPane.Visible)
				distList.Height = Height;
			else { 
				// Normalize slider to fit preview pane height 
				if (Height < distList.Height + MIN_PREVIEWPANE_HEIGHT)
					distList.Height = Height - MIN_PREVIEWPANE_HEIGHT;
			}
		}

		private void BeginResize() {
			resizeTimer.Start();
			// updateLocked stops repeated LockWindowUpdate calls during one resize burst;
			// EndResize clears it.
			if (!updateLocked) {
				updateLocked = true;
				Win32.LockWindowUpdate(Handle);
			}
		}

		private void EndResize() {
			Win32.LockWindowUpdate(IntPtr.Zero);
			updateLocked = false;
			distList.Refresh();
			Refresh();
		}

		protected override void Dispose(bool disposing) {
			// A second call does nothing, because the state is set to DISPOSED even when a cleanup
			// step throws.
			if (!Disposing && state < FolderState.DISPOSED) {
				try {
					explorer.THRUFolderDeselected	-= OnFolderDeselected;
					controller.Dispose();

					previewPane.Layout				-= OnLayoutPreviewPane;

					if (disposing)
						if (components != null)
							components.Dispose();

					log.Debug("Before base.Dispose()");
					base.Dispose(disposing);
					log.Debug("End Dispose");
				} catch (Exception e) {
					log.Debug("Error while disposing", e);
				}
				state = FolderState.DISPOSED;
			}
		}
		#endregion

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.emptyColumn = new System.Windows.Forms.ColumnHeader();
			this.iconColumn11 = new System.Windows.Forms.ColumnHeader();
			this.txtColumn = new System.Windows.Forms.ColumnHeader();
			this.iconHeader12 = new System.Windows.Forms.ColumnHeader();
			this.previewPane = new NORSALIO.Outlook.MyDistrib.PreviewPane.PreviewPane();
			this.splitter = new System.Windows.Forms.Splitter();
			this.distList = new NORSALIO.Outlook.MyDistrib.DistributionsList();
			this.SuspendLayout();
			// 
			// emptyColumn
			// 
			this.emptyColumn.Width = 0;
			// 
			// iconColumn11
			// 
			this.iconColumn11.Text = "";
			this.iconColumn11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.iconColumn11.Width = 53;
			// 
			// txtColumn
			// 
			this.txtColumn.Text = "Text column header";
			this.txtColumn.Width = 103;
			// 
			// iconHeader12
			// 
			this.iconHeader12.Text = "";
			this.iconHeader12.Width = 50;
			// 
			// previewPane
			// 
			this.previewPane.BackColor = System.Drawing.SystemColors.Control;
			this.previewPane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previewPane.FolderController = null;
			this.previewPane.Location = new System.Drawing.Point(0, 179);
			this.previewPane.Name = "previewPane";
			this.previewPane.Size = new System.Drawing.Size(712, 525);
			this.previewPane.TabIndex = 4;
			// 
			// splitter
			// 
			this.splitter.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter.Location = new System.Drawing.Point(0, 176);
			this.splitter.MinExtra = 100;
			this.splitter.MinSize = 100;
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(712, 3);
			this.splitter.TabIndex = 1;
			this.splitter.TabStop = false;
			// 
			// distList
			// 
			this.distList.Controller = null;
			this.distList.Dock = System.Windows.Forms.DockStyle.Top;
			this.distList.Location = new System.Drawing.Point(0, 0);
			this.distList.Name = "distList";
			this.distList.Size = new System.Drawing.Size(712, 176);
			this.distList.TabIndex = 0;
			// 
			// DistributionFolder
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.previewPane);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.distList);
			this.Name = "DistributionFolder";
			this.Size = new System.Drawing.Size(712, 704);
			this.Resize += new System.EventHandler(this.OnResize);
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);
		}
		#endregion
	}

	/// <summary>
	/// An immutable holder for the five actions that the controller returns; the folder passes it
	/// to previewPane.AddControls.
	/// </summary>
	public class DistributionFolderActions {
		public DistributionFolderActions(IAction editDistribution, IAction updateDistribution, IAction refreshDistributions,
				IAction switchPreviewPane, IAction expireNow) {
			this.editDistribution		= editDistribution;
			this.updateDistribution		= updateDistribution;
			this.refreshDistributions	= refreshDistributions;
			this.switchPreviewPane		= switchPreviewPane;
			this.expireNow				= expireNow;
		}

		public IAction EditDistribution				{ get { return editDistribution; } }
		public IAction UpdateDistribution			{ get { return updateDistribution; } }
		public IAction RefreshDistributions			{ get { return refreshDistributions; } }
		public IAction SwitchPreviewPane			{ get { return switchPreviewPane; } }
		public IAction ExpireNow					{ get { return expireNow; } }

		private IAction editDistribution;
		private IAction updateDistribution;
		private IAction refreshDistributions; 
		private IAction switchPreviewPane;
		private IAction expireNow;
	}
}
