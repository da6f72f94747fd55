/*
 * Runs a modal dialog in which the user picks a server folder for local distribution files.
 * ShowDialog logs the dialog's own browser in, then navigates to the requested path or, failing
 * that, to the first top-level folder, and only then shows the form. The OnClose callback receives
 * the result and the chosen path. Folder nodes and the OK button follow each folder's DISTRIBUTE
 * and READ permissions, and a Create button and a context menu let the user add folders. isShown
 * tracks a dialog in progress, from ShowDialog until close or failure.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Operations.Create;
using NORSALIO.Browser.View;
using NORSALIO.Browser.View.FoldersPane;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.StringUtils;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Outlook.Main.Config;

namespace NORSALIO.Browser
{
  public class FoldersDialogArgs
  {
    /// <summary>
    /// folderPath is empty when the user cancels or picks nothing, and null when CloseOnError ends
    /// the dialog.
    /// </summary>
    private DialogResult result;
    private string folderPath;

    public FoldersDialogArgs(DialogResult result, string folderPath)
    {
      this.result = result;
      this.folderPath = folderPath;
    }

    public string FolderPath
    {
      get { return folderPath; }
    }

    public DialogResult Result
    {
      get { return result; }
    }
  }

  public class FoldersDialogController : IFoldersDialogController
  {
    private IBrowserFacadeFactory browserFactory;
    private FoldersDialog dialog = new FoldersDialog();
    private IBrowserFacade explorer;
    private bool isShown = false;
    private IModelUpdate model;

    /// <summary>
    /// Callback given to ShowDialog; it is invoked after the modal form returns or when
    /// CloseOnError runs.
    /// </summary>
    private Action<FoldersDialogArgs> OnClose;
    private Model.IFolder selectedFolder;
    private IOlOptionsFolderCreatorFactory folderCreatorFactory;
   
    private IFolderCreator folderCreator;

    public FoldersDialogController(IModelUpdate model,
      IBrowserFacadeFactory browserFactory, 
      IOlOptionsFolderCreatorFactory folderCreatorFactory)
    {
      this.browserFactory = browserFactory;
      this.model = model;
      this.folderCreatorFactory = folderCreatorFactory;
    }

    public bool IsShown { get { return isShown; } }
    
    public void ShowDialog(WS.IServerKey server, 
      string pathToExpand, Action<FoldersDialogArgs> dialogClose)
    {
      // An empty path is rejected before any state changes, so isShown keeps its previous value.
      if (string.IsNullOrEmpty(pathToExpand))
      {
        throw new ArgumentException("Invalid folder name:" + pathToExpand);
      }
            
      isShown = true;
      OnClose = dialogClose;
      dialog = CreateDialog();
      explorer = CreateExplorer(dialog);

      // Logout comes before Login so the browser connects to the server passed here. The form is
      // shown only from inside the login callback, after a successful login.
      explorer.Controller.Logout();
      explorer.Controller.Login(server, args => 
        {
          if (!args.Failed)
          {
            OpenFolders(pathToExpand);
          } else
          {
            // A failed login shows nothing and fires no callback; it only clears isShown.
            isShown = false;
          }
        });
    }

    private IBrowserFacade CreateExplorer(FoldersDialog foldersDialog)
    {
     FoldersPaneControls controls = 
        new FoldersPaneControls(foldersDialog.FoldersTree);

     IBrowserFacade explorerFacade = 
       browserFactory.CreateFoldersBrowser(model, controls);
     folderCreator = folderCreatorFactory.NewCreator(explorerFacade);
              
     // Placed at the front of ActiveHandlers so that a not-logged-in error while opening closes
     // the dialog.
     explorerFacade.ActiveHandlers.PushFront(
       new FoldersDialogOpeningErrorHandler(this));
     // Every node shown in the folders pane is greyed out or enabled according to IsDisabled.
     explorerFacade.FoldersPaneView.NodePostProcessor = ChangeFolderAvailability;
     
     // Subscribed on every dialog creation; the OK button follows the permissions of the current
     // folder after each data update, and after it becomes current (a navigation updates the
     // folder's data before that).
     model.AfterDataUpdate += OnUpdateData;
     model.CurrentFolderChanged += folder => OnUpdateData(null);
      
      NORSALIO.Browser.BrowserControlsRegistry register = 
        new NORSALIO.Browser.BrowserControlsRegistry();
      
      foldersDialog.CreateButton.Visible = true;
      register.ClassifyControl(NORSALIO.Browser.BrowserActions.CREATE_FOLDER, 
        new NORSALIO.Common.GUI.BtnActionControl(foldersDialog.CreateButton));

      
      // The tracker gets CreateNewFolder as its action and reads the browser's selection. It fills
      // the context menu and is registered to act once the first data has loaded.
      var tracker = NORSALIO.Browser.Operations.Create.CreateFolderTracker.OL(register, CreateNewFolder,
        explorerFacade.SelectionProvider);
      explorerFacade.ContextMenuNotify.BeforeShowContextMenu += tracker.FillContextMenu;
       
      explorerFacade.Controller.ActionsPolicy.RegFirstDataLoadedActions(tracker);

      foldersDialog.Explorer = explorerFacade;

      return explorerFacade;
    }

    private void OnUpdateData(FolderChangeEventArgs obj)
    {
      // Only a THRU folder changes the button. For any other folder type the visitor does nothing
      // and the OK state stays as it was.
      IFolder folder = model.CurrentFolder;
      folder.Accept(Do.WithTHRUFolder(thruFolder =>
                                        {
                                          dialog.OkButton.Enabled = !IsDisabled(thruFolder);
                                        }));
    }

    private void CreateNewFolder (THRUFolder parent)
    {
       // The new folder's path prefix is built from the parent's path, and the parent's current
       // children are passed along with it.
       string prefix = FilePathUtil.CreatePath(parent, explorer.Model);
       folderCreator.CreateFolder(parent, explorer.Model.GetChildren(parent), prefix); 
    }


    private static void ChangeFolderAvailability(Common.GUI.IControlItem node)
    {
      var folder = (Model.IFolder)node.ModelEntry;
      folder.Accept(Do.WithTHRUFolder(
        thruFolder =>
          {
            if (IsDisabled(thruFolder))
            {
              View.Utils.ViewHelper.MarkUnavaible(node);
            }
            else
            {
              View.Utils.ViewHelper.MarkAvailable(node);
            }
          }));
    }

    private static bool IsDisabled(Model.THRU.THRUFolder folder)
    {
      // A folder is usable only with both DISTRIBUTE and READ. Missing either one disables it, so
      // READ alone is not enough.
      return !PermissionUtil.HasPermission(folder, NORSALIOPermissions.DISTRIBUTE)
        || !PermissionUtil.HasPermission(folder, NORSALIOPermissions.READ);
    }

    private FoldersDialog CreateDialog()
    {
      FoldersDialog foldersDialog = new FoldersDialog();
      foldersDialog.Caption = "Select the folder where you want to upload local distribution files and folders to.";
      foldersDialog.Text = "Select Folder For Local Files Distribution";
      // Closed clears isShown however the form is dismissed.
      foldersDialog.Closed += OnDialogClose;
      foldersDialog.Load += OnLoad;

      return foldersDialog;
    }

    private void OnLoad(object sender, EventArgs e)
    {
      // Navigation fills the tree before ShowDialog is called, so the pane is refreshed when the
      // form loads.
      if (explorer != null)
      {
        explorer.FoldersPaneView.UpdateView();      
      }
    }

    private void OnDialogClose (object sender, EventArgs e)
    {
      isShown = false;
    }

    private void OpenFolders(string pathToExpand)
    {
      try
      {
        // If NavigateToPath throws, the first top-level folder is opened instead; if there are no
        // folders, no dialog is shown.
        explorer.Browser.NavigateToPath(pathToExpand, OpenDialog);                
      }
      catch
      {
        var folders = model.GetChildren(RootEntry.INSTANCE);
        if (folders != null && folders.Count > 0)
        {
          explorer.Browser.Navigate ((Model.IFolder)folders[0], OpenDialog);
        }
      }
    }

    private void OpenDialog(NavigateArgs args)
    {
      if (!args.Failed)
      {
        if (args.Entry != null)
        {
          // The handler is attached only while the modal ShowDialog call runs, and selectedFolder
          // is reset first so that an earlier choice is not reused.
          explorer.SelectionProvider.SelectionChanged += OnSelectionChanged;
          string path = "";
          selectedFolder = null;
          DialogResult result = dialog.ShowDialog(); 
          explorer.SelectionProvider.SelectionChanged -= OnSelectionChanged;
          // A path is reported only for OK with a selected folder. Otherwise the path stays empty,
          // and the result is still passed on.
          if (DialogResult.OK == result && selectedFolder != null)
          {
            path = FilePathUtil.CreatePath(selectedFolder, model);
          }
          Fire.Event(OnClose, new FoldersDialogArgs(result, path));
        } else
        {
           // No folder is selected; the first top-level folder is selected instead.
           ReadOnlyCollection<IModelEntry> list = model.GetChildren(RootEntry.INSTANCE);
           // Navigating to the first folder re-enters OpenDialog, which then shows the form for
           // that folder.
           if (list == null || list.Count < 1)
              CloseOnError();   // no folders. Just quit.
           else 
              explorer.Browser.Navigate((IFolder)list[0], OpenDialog);
        }
      } else
      {
        // A failed navigation ends the dialog as cancelled.
        CloseOnError();
      }
    }
    
    private void OnSelectionChanged(Selection selection)
    {
      // The first selected item is taken. enableOk stays false unless that item is a THRU folder
      // that IsDisabled accepts, so other folder types disable OK. An empty selection clears
      // selectedFolder and leaves the button as it was.
      if (selection.SelectedItems.Count > 0)
      {
        selectedFolder = (Model.IFolder)selection.SelectedItems[0];
        bool enableOk = false;
        selectedFolder.Accept(Do.WithTHRUFolder(thruFolder => enableOk = !IsDisabled(thruFolder)));
        dialog.OkButton.Enabled = enableOk;
      }
      else
      {
        selectedFolder = null;
      }
    }

    public void CloseOnError()
    {

      // Closing a visible form also triggers OnDialogClose. The callback always gets Cancel with a
      // null path.
      if (dialog != null && dialog.Visible)
      {
        dialog.Close();
      }
      Fire.Event(OnClose, new FoldersDialogArgs(DialogResult.Cancel, null));
      isShown = false;
    }

  }
}
