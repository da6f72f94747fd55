/*
 * A WinForms control stacks a distribution list above a splitter and a preview pane, and lets the
 * preview pane be hidden or shown while keeping the list's share of the height. The constructor
 * only builds the child controls. Init must be called afterwards with a controller, which supplies
 * the folder actions and fills the list, and with a cache whose selected distribution the preview
 * pane shows. A private lifecycle state makes resizing do nothing until Init has run and lets
 * disposal run once. The saved list-height ratio is static, so every instance shares it, and
 * DistributionListIconKeys collects the string keys used for list icons.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using log4net;
using NORSALIO.TransferManager.Distribution;
using NORSALIO.TransferManager;
using System.Diagnostics;
using System.ComponentModel;
using NORSALIO.TransferManager.Distribution.Cache;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.PreviewPane;
using Preview = NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.PreviewPane.PreviewPane;
using System.Drawing;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
  public class DistributionFolder : UserControl,
      IDistributionFolderControl
  {
    private static readonly ILog log = LogManager.GetLogger(typeof(DistributionFolder));

    private const int MIN_PREVIEWPANE_HEIGHT = 60;

    /// <summary>
    /// Share of the control height given to the list, saved when the preview pane is hidden; zero
    /// means no ratio has been saved yet. Because it is static, the ratio carries over to folders
    /// created later. Example: a 176 px list in a 704 px control is saved as 0.25.
    /// </summary>
    private static float previousDistListHeight = 0;

    /// <summary>
    /// PerformResize and Dispose compare states with &lt;, so the values must stay declared in
    /// lifecycle order.
    /// </summary>
    private enum FolderState
    {
      NOT_CREATED, CREATING, CREATED, INITIALIZED, DISPOSED
    }

    private FolderState state = FolderState.NOT_CREATED;

    private IDistributionCacheController<ISentDistribution> cache;

    private System.Windows.Forms.ColumnHeader emptyColumn;
    private System.Windows.Forms.ColumnHeader iconColumn11;
    private System.Windows.Forms.ColumnHeader txtColumn;
    private System.Windows.Forms.ColumnHeader iconHeader12;
    private System.Windows.Forms.Splitter splitter;
    private DistributionsList distList;
    private Preview previewPane;
    private IContainer components = null;

    public DistributionFolder()
    {
      try
      {
        state = FolderState.CREATING;
        InitializeComponent();
        // Reapplies a ratio saved by an earlier folder. Example: ratio 0.25 and Height 704 give a
        // list height of 176.
        if (previousDistListHeight != 0)
        {
          distList.Height = (int)(Height * previousDistListHeight);
        }
        state = FolderState.CREATED;
      }
      catch (Exception e)
      {
        // The exception is logged and shown but not rethrown, so state stays CREATING and
        // PerformResize ignores resizes until Init sets INITIALIZED.
        log.Error("Exception in DF constructor", e);
        NORSALIO.Common.Show.Error(e);
      }
      log.Debug("Distribution folder constuctor end");
    }

    public void Init(ISentThruFolderController controller,
        ISynchronizeInvoke invoker, IUserMessage userMessage,
        IDistributionCacheController<ISentDistribution> cache)
    {
      // The cache is stored before the INITIALIZED check, so calling Init again only replaces the
      // cache and returns.
      this.cache = cache;
      if (state == FolderState.INITIALIZED)
      {
        return;
      }
      Dock = DockStyle.Fill;
      try
      {
        // The control stays hidden while it loads; the finally block shows it again even if
        // loading throws.
        Visible = false;
        log.Debug("Begin load distribution folder control");
        // This call might have UI part because it creates dialog forms. So it is NOT ok to call it
        // from constructor.
        DistributionFolderActions folderActions = controller.Init(previewPane,
            SwitchPreviewPane);
        previewPane.Init(userMessage, invoker, controller.ShowDetails);
        previewPane.AddControls(folderActions);

        using (WaitCursor.ForOL()) { controller.InitDistributionList(distList); }
      }
      catch (Exception ex)
      {
        log.Debug("Error in load", ex);
        userMessage.ShowError(ex);
      }
      finally
      {
        Visible = true;
        // INITIALIZED is set even when loading failed, so a later Init returns early and resize
        // handling becomes active.
        state = FolderState.INITIALIZED;
        PerformResize();
        // preview pane was not created before this.
        SwitchPreviewPane(controller.PreviewPaneVisible);
        log.Debug("End load distribution folder control");
      }
    }

    public System.Windows.Forms.Control DisplayingControl
    {
      get { return this; }
    }

    /// <summary>
    /// Passed to controller.Init as a callback, so the controller toggles the pane through it.
    /// Showing reapplies the saved ratio or, with none saved, splits the height in half; with
    /// Height 704 that gives a list of 704/2 - 3 = 349 px. Hiding saves the ratio and gives the
    /// list the full height.
    /// </summary>
    private void SwitchPreviewPane(bool visible)
    {
      try
      {
        log.Debug("SwitchPreviewPane " + visible);
        if (visible)
        {
          if (previousDistListHeight != 0)
          {
            distList.Height = (int)(Height * previousDistListHeight);
          }
          else
          {
            distList.Height = (Height / 2) - splitter.Height;
            previewPane.Height = Height / 2;
          }
        }
        else
        {
          // The ratio must be taken before the list is stretched to full height; the other order
          // would always save 1.0.
          previousDistListHeight = (float)distList.Height / (float)Height;
          distList.Height = Height;
        }
        previewPane.Visible = visible;
        splitter.Visible = visible;
        // Runs for both showing and hiding and reads the cache, so it needs the cache that Init
        // sets.
        previewPane.Show(cache.SelectedDistro);
      }
      catch (Exception ex)
      {
        log.Error("SwitchPreviewPane", ex);
        NORSALIO.Common.Show.Error("Error switching preview pane", ex);
      }
    }

    private void OnResize(object sender, System.EventArgs e)
    {
      PerformResize();
    }

    /// <summary>
    /// While the preview pane is visible, shrinks the list so at least MIN_PREVIEWPANE_HEIGHT
    /// pixels remain below it. Example: Height 300 and list 260 gives 300 &lt; 320, so the list
    /// becomes 240. Heights under 60 leave the list unchanged.
    /// </summary>
    private void PerformResize()
    {
      if (state < FolderState.INITIALIZED)
        return;

      if (!previewPane.Visible)
      {
        distList.Height = Height;
      }
      else
      {
        if (Height < distList.Height + MIN_PREVIEWPANE_HEIGHT &&
            Height >= MIN_PREVIEWPANE_HEIGHT)
        {
          distList.Height = Height - MIN_PREVIEWPANE_HEIGHT;
        }
      }
    }

    /// <summary>
    /// The Disposing check and the state guard turn repeated calls into no-ops. Exceptions are only
    /// logged, and state becomes DISPOSED in any case.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (Disposing == false && state < FolderState.DISPOSED)
      {
        try
        {
          if (disposing) { if (components != null) { components.Dispose(); } }
          log.Debug("Before base.Dispose()");
          base.Dispose(disposing);
          log.Debug("End Dispose");
        }
        catch (Exception ex)
        {
          log.Debug("Error while disposing", ex);
        }
        state = FolderState.DISPOSED;
      }
    }

    /// <summary>
    /// Controls are added as previewPane, splitter, distList. WinForms docks the last-added control
    /// first, so the list takes the top, the splitter sits under it, and the preview pane fills the
    /// rest.
    /// </summary>
    private void InitializeComponent()
    {
      this.emptyColumn = new System.Windows.Forms.ColumnHeader();
      this.iconColumn11 = new System.Windows.Forms.ColumnHeader();
      this.txtColumn = new System.Windows.Forms.ColumnHeader();
      this.iconHeader12 = new System.Windows.Forms.ColumnHeader();
      this.previewPane = new Preview();
      this.splitter = new System.Windows.Forms.Splitter();
      this.distList = new DistributionsList();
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
      this.ResumeLayout(false);
    }
  }

  public class DistributionListIconKeys
  {
    public static readonly string COLLECTED_ICON = "collected_column";
    public static readonly string LOCKED_ICON = "locked_column";
    public static readonly string EXPIRED_ICON = "expired_column";
    public static readonly string UP_ICON = "up";
    public static readonly string DOWN_ICON = "down";
    public static readonly string MODIFIED_ICON = "modified_locally_column";

    // all icons must have different key - this is how generate sort order is defined
    public static readonly string DIST_COLLECTED_ICON = "Collected";
    public static readonly string DIST_UNCOLLECTED_ICON = "UnCollected";
    public static readonly string DIST_UNCOLLECTED_EXPIRED_ICON = "UnCollectedExpired";
    public static readonly string DIST_PASSWORD_ICON = "Locked";
    public static readonly string DIST_EXPIRED_ON_SERVER_ICON = "Expired";
    public static readonly string DIST_EXPIRED_LOCALLY_ICON = "ExpiredLocally";
    public static readonly string DIST_MODIFIED_ICON = "Modified";

    /// <summary>
    /// Holds all thirteen keys declared above, in declaration order.
    /// </summary>
    public static readonly string[] ALL_ICONS = {
                                            COLLECTED_ICON,
                                            LOCKED_ICON,
                                            EXPIRED_ICON,
                                            UP_ICON,
                                            DOWN_ICON,
                                            MODIFIED_ICON,
                                            DIST_COLLECTED_ICON, 
                                            DIST_UNCOLLECTED_ICON, 
                                            DIST_UNCOLLECTED_EXPIRED_ICON,
                                            DIST_PASSWORD_ICON, 
                                            DIST_EXPIRED_ON_SERVER_ICON,
                                            DIST_EXPIRED_LOCALLY_ICON,
                                            DIST_MODIFIED_ICON
                                        };

  }
}
