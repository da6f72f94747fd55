/*
 * Runs the create-folder flow. It builds a validator over the parent's current contents and a
 * creator that calls the web service, passes both to a dialog as delegates and shows the dialog.
 * When OK is pressed, the dialog calls the validator and then the creator, and a true result from
 * each lets it close. The validator rejects illegal characters and folder names that already
 * exist, compared without regard to case. The creator makes the folder on the server, optionally
 * stores a description, then adds the folder to the model and updates the panes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using System.Diagnostics;

using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common;
using NORSALIO.Common.StringUtils;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.Browser.Operations.Create
{

public class FolderCreator: IFolderCreator
{
	private readonly ICreateFolderDialogFactory dlgFactory;
	private readonly IFTHWebServiceFactory wsFactory;
	private readonly IFolderCreatorMessageUtil messageUtil;
	private readonly IBrowserFacade explorer;

	public FolderCreator(
		ICreateFolderDialogFactory dlgFactory,
		IFTHWebServiceFactory wsFactory,
		IFolderCreatorMessageUtil messageUtil,
		IBrowserFacade explorer
		)
	{
		this.dlgFactory = dlgFactory;
		this.wsFactory = wsFactory;
		this.messageUtil = messageUtil;
		this.explorer = explorer;
	}

#region IFolderCreator Members

	public void CreateFolder(THRUFolder parentFolder, IList<IModelEntry> contents, string path)
	{
		// The validator sees only this copy of the contents. A folder created elsewhere in the
		// meantime is caught instead by the server's folder-exists error id.
		CreateFolderValidator validator = new CreateFolderValidator(contents, messageUtil);
		NorsalioFolderCreator norsalioCreator = new NorsalioFolderCreator(parentFolder, path, wsFactory, explorer, messageUtil);
			
		ICreateFolderDialog dlg = dlgFactory.GetDialog();
		dlg.Init(validator.ValidateDialog, norsalioCreator.CreateFolder);
		dlg.ParentFolderPath = path;
		// The result is ignored because all the work happens inside the delegates. A
		// ServerChangedException rethrown by the dialog propagates out of this method.
		dlg.ShowDialog();
	}

#endregion

	#region class CreateFolderValidator

	private class CreateFolderValidator
	{
		private IList<IModelEntry> parentFolderContents;
		private IFolderCreatorMessageUtil messageUtil;

		public CreateFolderValidator(IList<IModelEntry> parentContents, IFolderCreatorMessageUtil messageUtil)
		{
			// Null contents become an empty list, so only the character check can fail.
			parentFolderContents = parentContents != null ? parentContents : new List<IModelEntry>();
			this.messageUtil = messageUtil;
		}

		public bool ValidateDialog(string folderName, string description)
		{
			Debug.Assert(folderName != null, "Folder name cannot be null");
			Debug.Assert(description != null, "Description cannot be null");

			if (NORSALIO.Common.StringUtils.FilePathUtil.HasInvalidCharacters(folderName, NORSALIO.Common.StringUtils.FilePathUtil.FOLDER_NAME_ILLEGAL_CHARS))
			{
				messageUtil.ShowInvalidCharactersMessage();
				return false;
			}

			// Every entry is visited. Files are ignored, so a file with the same name does not
			// block the new folder.
			FindFolderWithSameName visitor = new FindFolderWithSameName(folderName);
			foreach (IModelEntry entry in parentFolderContents)
			{
				entry.Accept(visitor);
			}

			if (visitor.FolderExist)
			{
				messageUtil.ShowNotUniqueMessage();
				return false;
			}

			return true;
		}

	} // CreateFolderValidator

	#endregion // CreateFolderValidator


	#region class FindFolderWithSameName

	private class FindFolderWithSameName : IModelEntryVisitor
	{
		private string name;
		private bool folderExist = false;

		public FindFolderWithSameName(string name)
		{
			// Both sides are upper-cased, so "Reports" and "REPORTS" count as duplicates. The
			// comparison follows the current culture's casing rules.
			this.name = name.ToUpper();
		}

		public bool FolderExist
		{
			get { return folderExist; }
		}

		#region IModelEntryVisitor Members

		public void Visit(IFile file)
		{
			// do nothing
		}

		public void Visit(IFolder folder)
		{
			if (folder.Name.ToUpper() == name)
				folderExist = true;
		}

		#endregion
	} // FindFolderWithSameName

	#endregion // FindFolderWithSameName

	#region class NorsalioFolderCreator

	private class NorsalioFolderCreator
	{
		/// <summary>
		/// These server error ids get special handling. Any other id falls through to the
		/// unrecognized-error message.
		/// </summary>
		private const int AccessDeniedExceptionId = 1;
		private const int FolderExistExceptionId = 1001;

		private THRUFolder parentFolder;
		private string pathToParentFolder;
		private IFTHWebServiceFactory wsFactory;
		private IBrowserFacade explorer;
		private IFolderCreatorMessageUtil messageUtil;

		public NorsalioFolderCreator(
			THRUFolder parentFolder,
			string pathToParentFolder,
			IFTHWebServiceFactory wsFactory,
			IBrowserFacade explorer,
			IFolderCreatorMessageUtil messageUtil
			)
		{
			this.parentFolder = parentFolder;
			this.pathToParentFolder = pathToParentFolder;
			this.wsFactory = wsFactory;
			this.explorer = explorer;
			this.messageUtil = messageUtil;
		}

		public bool CreateFolder(string name, string description)
		{
			try
			{
				IFTHWebService ws = wsFactory.CreateWebService(ServerKeys.Default);

				// The folder is created first. The description is stored in a second call, as
				// metadata named "Description", and only when it is non-empty.
				NORSALIOFolderData folder = ws.CreateFolder(parentFolder.Data.FolderID, name);
				if (!NORSALIO.Common.CollectionUtils.Is.NullOrEmpty(description))
				{
					ws.CreateFolderMetadata(folder.FolderID, "Description", description);
				}

				explorer.FoldersPaneView.Expand(parentFolder);
				AddFolderToModel(folder);
				explorer.FilesPaneView.Focus();
				return true;
			}
			catch (SoapException ex)
			{
				int exceptionID = WSExceptions.ExtractExceptionId(ex);

				if (exceptionID == AccessDeniedExceptionId)
				{
					// The typed text is kept on the clipboard: a name "Q3" with description
					// "draft" becomes "Q3 draft", and an empty description leaves just "Q3".
					// Returning true closes the dialog, because this parent can no longer take
					// sub-folders.
					Clipboard.SetDataObject(name + (description != string.Empty ? " " + description : string.Empty), true);
					messageUtil.ShowAccessDeniedError(pathToParentFolder, name);
					explorer.Browser.Refresh(parentFolder);
					return true;
				}

				if (exceptionID == FolderExistExceptionId)
				{
					messageUtil.ShowFolderCreatedConcurrentlyError();
					explorer.Browser.Refresh(parentFolder);
					// Returning false keeps the dialog open so another name can be entered.
					return false;
				}

				messageUtil.ShowUnrecognizedError(ex.Message);
				return false;
			}
			catch (ServerChangedException)
			{
				// Rethrown so the dialog can store it and rethrow it after closing. This catch
				// must come before the general Exception catch, which would otherwise swallow it.
				throw;
			}
			catch (UserNotLoggedInException)
			{
				// No message is shown here, and the dialog stays open.
				return false;
			}
			catch (Exception ex)
			{
				messageUtil.ShowUnrecognizedError(ex.Message);
				return false;
			}
		}

		private void AddFolderToModel(NORSALIOFolderData folder)
		{
			// Wraps the new folder in a one-element list and adds it under the parent's key.
			explorer.Model.Add(parentFolder.Key, Common.CollectionUtils.New.List<IModelEntry>(THRUFolder.FromData(folder)));
		}

	} // class NorsalioFolderCreator

	#endregion // class NorsalioFolderCreator

} // class FolderCreator
}
