using System;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.WS;

namespace NORSALIO.Browser.Model.THRU
{
	/// <summary>
	/// Loads one server folder and its children and, unless ChangeCurrentFolder is turned off,
	/// makes it the current folder. The root navigator also puts the server's root folder under the
	/// model root.
	/// </summary>
	public class THRUNavigator : BaseTHRUFolderLoader
	{
		private THRUFolder folder;
		private bool changeCurrentFolder = true;
		private bool isRoot = false;
		private bool rootAllwaysPresent = false;

		public THRUNavigator(THRUFolder folder, IModelUpdate model, IFTHWebService service) : base(service, model, folder.Key)
		{
			this.folder = folder;
		}

		/// <summary>
		/// Navigator of the server's root folder, named after the actual server of the service's
		/// key. With rootAllwaysPresent the root is shown even when it cannot be loaded.
		/// </summary>
		public static THRUNavigator RootNavigator(IModelUpdate model, IFTHWebService service,
			Converter<IServerKey, IServerKey> actualServer, bool rootAllwaysPresent)
		{
			THRUNavigator navigator = new THRUNavigator(THRURootFolder.Create(actualServer(service.Server)), model, service);
			navigator.isRoot = true;
			navigator.rootAllwaysPresent = rootAllwaysPresent;
			return navigator;
		}

		public bool ChangeCurrentFolder
		{
			get { return changeCurrentFolder; }
			set { changeCurrentFolder = value; }
		}

		protected override THRUFolder GetFolderToLoad()
		{
			if (isRoot && rootAllwaysPresent)
			{
				AddRoot();
			}
			folder.UpdateFromServer(WebService);
			if (isRoot && !rootAllwaysPresent)
			{
				AddRoot();
			}
			NotifyDataLoaded();
			return folder;
		}

		private void AddRoot()
		{
			Model.Add(Model.Root.Key, New.List<IModelEntry>(folder));
		}

		protected override void CanChangeFolder()
		{
			if (changeCurrentFolder)
			{
				ChangeFolder(folder);
			}
		}
	}
}
