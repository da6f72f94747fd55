using System;
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.Utils;
using NORSALIO.Distribution;
using NORSALIO.Outlook.Main;
using NORSALIO.Outlook.Main.Config;
using NORSALIO.Outlook.Main.PluginActions;
using NORSALIO.Outlook.MyDistrib.Cache;
using NORSALIO.Outlook.MyDistrib.PreviewPane;
using NORSALIO.WS;

namespace NORSALIO.Outlook.MyDistrib
{
	/// <summary>
	/// The controller of one view of the distribution folder: the list shows the distribution
	/// cache, the preview pane the selected distribution. Its actions (edit, update status, refresh,
	/// switch preview pane, expire now) are given to the folder's buttons and to the explorer's.
	/// </summary>
	public class DistributionFolderController : IDistributionFolderControllerInit
	{
		private readonly IDistributionCache cache;
		private readonly IDistributionViewController view;
		private readonly IConfigurationManager config;
		private readonly IDistributionUtils distributionUtils;
		private readonly ILocalModificationsRegistry modifications;
		private readonly IDistributionEditor editor;
		private readonly IFTHWebServiceFactory serviceFactory;
		private readonly IUserMessage userMessage;
		private PreviewPaneUpdate previewPane;
		private readonly List<IAction> actions = new List<IAction>();

		public DistributionFolderController(IDistributionCache cache, IDistributionViewController view,
			IConfigurationManager config, IDistributionUtils distributionUtils, ILocalModificationsRegistry modifications,
			IDistributionEditor editor, IFTHWebServiceFactory serviceFactory, IUserMessage userMessage)
		{
			this.cache = cache;
			this.view = view;
			this.config = config;
			this.distributionUtils = distributionUtils;
			this.modifications = modifications;
			this.editor = editor;
			this.serviceFactory = serviceFactory;
			this.userMessage = userMessage;
		}

		public bool PreviewPaneVisible
		{
			get { return config.DistPreviewPaneStatus; }
		}

		public string RetrieveAttachmentFullPath(IDistributionInfo distribution, IAttachment attachment)
		{
			IFTHWebService service = serviceFactory.CreateWebService(distribution.Server);
			return attachment.Type == FileFolderType.File ? service.GetFilePath(attachment.Id) : service.GetFolderPath(attachment.Id);
		}

		public DistributionFolderActions Init(IExplorerProcessor explorer, PreviewPaneUpdate previewPaneUpdate, Action<bool> diaplayPreviewPane)
		{
			previewPane = previewPaneUpdate;
			IAction edit = Add(new SimpleAction(() => Run(EditSelected)));
			IAction update = Add(new SimpleAction(() => Run(UpdateSelected)));
			IAction refresh = Add(new SimpleAction(() => Run(() => cache.ReloadDistributionList(false))));
			IAction switchPreviewPane = Add(new SwitchPreviewPane(config, diaplayPreviewPane));
			IAction expireNow = Add(new SimpleAction(() => Run(ExpireSelected)));
			explorer.RegisterFolderActions(new FolderActions(expireNow, refresh, switchPreviewPane));
			cache.DistributionsUpdated += OnDistributionsUpdated;
			cache.DistributionUpdated += OnDistributionUpdated;
			cache.DistributionRemoved += OnDistributionRemoved;
			return new DistributionFolderActions(edit, update, refresh, switchPreviewPane, expireNow);
		}

		public void InitDistributionList(DistributionsList list)
		{
			list.Controller = view;
			view.ListView.SelectedIndexChanged += delegate { ShowSelected(); };
			view.ListView.DoubleClick += delegate { Run(EditSelected); };
			view.UpdateList(cache.Distributions);
			view.RestoreState();
			view.SelectFirstDistro();
			ShowSelected();
		}

		private IAction Add(IAction action)
		{
			actions.Add(action);
			return action;
		}

		private void Run(NoArgsAction action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				userMessage.ShowError(e);
			}
		}

		/// <summary>
		/// The list gives no attachments: a distribution shown for the first time since the list
		/// was loaded is loaded from the server with them, as Update Status loads it.
		/// </summary>
		private void ShowSelected()
		{
			IDistributionInfo selected = view.SelectedDistro;
			if (selected != null && selected.Attachments.Loaded)
				previewPane.Update(selected);
			else
				UpdateSelected();
		}

		private void EditSelected()
		{
			IDistributionInfo selected = view.SelectedDistro;
			if (selected != null)
				editor.EditDistribution(selected);
		}

		/// <summary>
		/// Update Status: the distribution is loaded again from the server; an error shows in the
		/// preview pane.
		/// </summary>
		private void UpdateSelected()
		{
			IDistributionInfo selected = view.SelectedDistro;
			if (selected == null) return;
			try
			{
				previewPane.Update(cache.Reload(selected));
			}
			catch (Exception e)
			{
				previewPane.Error(new DistributionErrorArgs(selected, e));
			}
		}

		/// <summary>
		/// Expire Now: the server expires the selected distributions; their local edits and the
		/// cache take the server's expiration time.
		/// </summary>
		private void ExpireSelected()
		{
			List<IDistributionInfo> selected = new List<IDistributionInfo>();
			foreach (IconedListViewItem item in view.ListView.SelectedItems)
				selected.Add((IDistributionInfo)item.Tag);
			if (selected.Count == 0) return;
			UniversalDateTime expired = distributionUtils.ExpireDistributionsNow(selected);
			modifications.BeforeDistributionsExpired(selected, expired);
			cache.Expire(selected, expired);
		}

		private void OnDistributionsUpdated(bool loginChanged, IList<IDistributionInfo> distributions)
		{
			view.UpdateList(distributions);
			ShowSelected();
		}

		private void OnDistributionUpdated(IDistributionInfo info)
		{
			view.UpdateItem(info);
			IDistributionInfo selected = view.SelectedDistro;
			if (selected != null && selected.Key.Equals(info.Key))
				previewPane.Update(info);
		}

		private void OnDistributionRemoved(IDistributionInfo info)
		{
			view.RemoveItem(info);
		}

		public void Dispose()
		{
			cache.DistributionsUpdated -= OnDistributionsUpdated;
			cache.DistributionUpdated -= OnDistributionUpdated;
			cache.DistributionRemoved -= OnDistributionRemoved;
			if (view.ListView != null)
				view.SaveState();
			actions.ForEach(action => action.Dispose());
		}
	}
}
