/*
 * On a RootFolderInaccessibleException it stops the chain, shows the exception's message unless
 * Silent is set, and calls Logout on every registered controller. The list starts with the
 * constructor's controller and grows through AddController.
 */
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Browser.Controller;

namespace NORSALIO.Browser.ErrorHandler
{
	public class RootFolderInaccessibleHandler : BaseErrorHandler
	{
		private List<IBrowserController> controllers;
		
		public RootFolderInaccessibleHandler(IBrowserController browserController) : base(false)
		{ controllers = Common.CollectionUtils.New.List(browserController); }
		
		public void AddController(IBrowserController controller) { controllers.Add(controller); }

		public override void HandleError(BrowsingErrorArgs args)
		{
			if (args.Error is RootFolderInaccessibleException)
			{
				args.StopProcessing = true;
				Error(args.Error.Message);
				controllers.ForEach(delegate(IBrowserController controller) { controller.Logout(); });
			}
		}
	}
}
