/*
 * Defines the single Sent Thru folder that sits under the browser model's root. A private
 * singleton key identifies it, so Find can fetch it from a model by that key, and RegisterInModel
 * adds it as a child of the root. Its browser extension is the controller passed in. It reports
 * fixed metadata: no refresh, no file or folder actions, and the minimum date for both timestamps.
 */
using System.Collections.Generic;
using NORSALIO.Browser.Extensions;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Custom;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Config;
using NORSALIO.TransferManager.Config;
using Properties;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
  public class SentThruFolder : CustomFolder
  {
    private ISentThruFolderController controller;

    public SentThruFolder(ISentThruFolderController controller) : base(SentThruFolderKey.Instance)
    {
      this.controller = controller;
    }

    public override bool RefreshSupported
    {
      get { return false; }
    }

    public override IBrowserExtension Extension
    {
      get { return controller; }
    }

    public override string Name
    {
      get { return "Sent Thru"; }
    }

    public override UniversalDateTime Created
    {
      get { return UniversalDateTime.Minimum; }
    }

    public override UniversalDateTime Modified
    {
      get { return UniversalDateTime.Minimum; }
    }

    public override IIconExtractor GetIconExtractor(IImageListAdapter imageList, bool openedIcon)
    {
      return new THRUFolderIconExtractor(1, imageList, openedIcon);
    }

    /// <summary>
    /// The entry stored under the key is cast to SentThruFolder, so any other entry type under that
    /// key throws InvalidCastException.
    /// </summary>
    public static SentThruFolder Find(IModelUpdate model)
    {
      return (SentThruFolder)model.GetEntry(SentThruFolderKey.Instance);
    }

    public override HelpChapters HelpChapter
    {
      get { return HelpChapters.SENTTHRU; }
    }

    public override bool FileFolderActionsSupported
    {
      get { return false; }
    }

    private class SentThruFolderKey : IModelEntryKey
    {
      /// <summary>
      /// The hash is computed once from a fixed string, so every key returns the same value.
      /// </summary>
      private static readonly int sentThruFolderHash = "{FBA61BE0-7500-40ca-9C8B-605D69471A57}".GetHashCode();

      private static readonly SentThruFolderKey instance = new SentThruFolderKey();

      public static SentThruFolderKey Instance
      {
        get { return instance; }
      }

      private SentThruFolderKey()
      {
      }

      public override int GetHashCode()
      {
        return sentThruFolderHash;
      }

      /// <summary>
      /// Any SentThruFolderKey equals any other, which matches the constant hash, so a lookup
      /// succeeds whichever instance is used.
      /// </summary>
      public override bool Equals(object obj)
      {
        if (this == obj) return true;

        return obj is SentThruFolderKey;
      }

      public override string ToString()
      {
        return "SentThruFolderKey";
      }
    }

    public void RegisterInModel(IModelUpdate model)
    {
      // The folder is added as a one-item list of children under the root's key.
      model.Add(model.Root.Key,
        CollectionUtils.New.List<IModelEntry>(this));
    }
  }
}
