/*
 * Holds the nine IActions for a distribution folder (edit, open, update, refresh, preview toggle,
 * expire, delete, select all, invert selection), set once through the constructor and exposed by
 * read-only properties. DistributionFolder gets an instance from the controller's Init and passes
 * it to the preview pane's AddControls.
 */
using NORSALIO.Common.GUI;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
  public class DistributionFolderActions
  {
    /// <summary>
    /// No argument is checked, so a null action is stored and its property then returns null.
    /// </summary>
    public DistributionFolderActions(IAction editDistribution,
        IAction openDistribution, IAction updateDistribution,
        IAction refreshDistributions, IAction switchPreviewPane,
        IAction expireNow, IAction delete, IAction selectAll, IAction invertSelection)
    {
      this.editDistribution = editDistribution;
      this.openDistribution = openDistribution;
      this.updateDistribution = updateDistribution;
      this.refreshDistributions = refreshDistributions;
      this.switchPreviewPane = switchPreviewPane;
      this.expireNow = expireNow;
      this.delete = delete;
      this.selectAll = selectAll;
      this.invertSelection = invertSelection;
    }

    public IAction EditCurrentDistribution
    {
      get { return editDistribution; }
    }

    public IAction OpenSelectedDistribution
    {
      get { return openDistribution; }
    }

    public IAction UpdateCurrentDistribution
    {
      get { return updateDistribution; }
    }

    public IAction RefreshDistributions
    {
      get { return refreshDistributions; }
    }

    public IAction SwitchPreviewPane
    {
      get { return switchPreviewPane; }
    }

    public IAction ExpireNow
    {
      get { return expireNow; }
    }

    public IAction Delete
    {
      get { return delete; }
    }

    public IAction SelectAll
    {
      get { return selectAll; }
    }

    public IAction InvertSelection
    {
      get { return invertSelection; }
    }

    /// <summary>
    /// These fields are assigned only in the constructor, so the set of actions never changes for
    /// the life of the object.
    /// </summary>
    private IAction editDistribution;
    private IAction openDistribution;
    private IAction updateDistribution;
    private IAction refreshDistributions;
    private IAction switchPreviewPane;
    private IAction expireNow;
    private IAction delete;
    private IAction selectAll;
    private IAction invertSelection;
  }
}
