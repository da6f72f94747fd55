using System;
using NORSALIO.WS;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Browser.Controller;
using NORSALIO.Common.Exceptions;

namespace NORSALIO.Browser.ErrorHandler
{
	/// <summary>
	/// Reports an error to the user that the ticket authentication server 
	/// has been reconfigured to work with another THRU server and logs back in to the
	/// THRU server provided by a new ticket authentication server <see cref="ServerChangedException"/>
	/// </summary>
	public class ServerChangedErrorHandler : BaseErrorHandler 
	{
		private const string WARNING_MESSAGE = "THRU Ticket authentication server has been reconfigured\n" +
			"to work with another THRU server.\n\n" +
			"Folders structure will now be re-loaded.\n\n" +
			"Please contact your administrator for more information.";

		/// <summary>
		/// The browser controller referenced by this error handler
		/// </summary>
		protected IBrowserController controller;
	
		/// <summary>
		/// Event that is raised whenever the error is handled and the server is changed
		/// </summary>
		public event NoArgsAction ErrorHandled;		
		
		/// <summary>
		/// Creates a new ServerChangedErrorHandler using the specified IBrowserController.
		/// </summary>
		/// <param name="controller">
		/// A <see cref="IBrowserController"/> the ServerChangedErrorHandler should use for 
		/// logging in to the new server.
		/// </param>
		public ServerChangedErrorHandler(IBrowserController controller, bool silent) : base(silent)
		{ this.controller = controller; }
		
		/// <summary>
		/// Delegate used for obtaining the new server to login in.
		/// Optional; if this is not set, connection to the default server will be established.
		/// </summary>
		public Converter<IServerKey, IServerKey> NewServerObtainer
		{ set { GetNewServer = value; } }
		
		/// <summary>
		/// Defaults to ignoring the current server and returning the default key.
		/// </summary>
		private Converter<IServerKey, IServerKey> GetNewServer = 
			delegate(IServerKey server) { return ServerKeys.Default; };

		/// <summary>
		/// <see cref="ErrorHandler.HandleError"/>
		/// </summary>
		public override void HandleError(BrowsingErrorArgs args)
		{
			if (args.Error is ServerChangedException)
			{
				// Processing stops before the warning and login, so no later handler acts even if
				// the login fails.
				args.StopProcessing = true;
				Warn(WARNING_MESSAGE);
				// ErrorHandled fires only from the login callback; if that callback is never
				// invoked, subscribers are not told.
				controller.Login(GetNewServer(controller.CurrentServer), delegate {
					Common.CollectionUtils.Fire.Event(ErrorHandled); });
			}
		}
	}
}
