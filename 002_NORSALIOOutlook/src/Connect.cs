/*
 * The COM-registered entry point that Outlook loads. It implements the extensibility lifecycle,
 * the ribbon callbacks and the form region startup, and it forwards each one to the Addin
 * instance. Every ribbon callback logs, delegates to addin.RibbonSupport and catches every
 * exception. On an exception it shows the error and returns a fallback: null for UI markup and
 * images, true for visibility and enabled state. Form region calls have no catch, so their
 * exceptions reach the caller. Disconnection errors go through the message object that does not
 * report.
 */
using System;
using System.Runtime.InteropServices;
using Extensibility;
using log4net;
using Microsoft.Office.Interop.Outlook;
using stdole;
using NORSALIO.Common;
using NORSALIO.Common.BugReport;
using NORSALIO.Common.Outlook;
using NORSALIO.Framework;
using NORSALIO.Outlook.Common;
using NORSALIO.Outlook.Common.BugReporter;
using NORSALIO.Outlook.Main;
using Office2007;
using Outlook2007;
using ITHRUAddin = NORSALIO.Common.IAddin;

namespace NORSALIO.Outlook
{
	[Guid("AC87EBAB-89CB-477D-82CB-FF6F4CC0762E")]
	[ProgId("THRU.OutlookAddIn")]
	public partial class Connect : IDTExtensibility2, IRibbonExtensibility, IRibbonSupport, IConnect, _FormRegionStartup
	{
		private Addin addin;

		private ApplicationEvents_10_Event appEvents = null;
		// ReSharper disable NotAccessedField.Local

		private bool quitHappened = false;
		// ReSharper restore NotAccessedField.Local

		private IUserMessage userMessage;
		/// <summary>
		/// Used where reporting is not wanted, for example when disconnection fails.
		/// </summary>
		private IUserMessage userMessageWithoutReporting;

		static private readonly ILog log = LogManager.GetLogger(typeof(Connect));

		#region IAddinSource Members
		public IServiceLocator Locator
		{
			get { return addin.Locator; }
		}
		#endregion

		#region IDTExtensibility2 Members
		/// <summary>
		/// Addin.Disconnect may dispose the whole add-in, so any failure here is shown without
		/// reporting rather than through userMessage.
		/// </summary>
		public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
		{
			try
			{
				log.Debug("OnDisconnection");
				addin.Disconnect();
			}
			catch (System.Exception e)
			{
				userMessageWithoutReporting.ShowError(e);
			}
		}

		public void OnAddInsUpdate(ref Array custom)
		{
			log.Debug("OnAddInsUpdate");
		}

		public void OnStartupComplete(ref Array custom)
		{
			try
			{
				log.Debug("OnStartupComplete");

				// If a quit was recorded before startup finished, the add-in is marked as failed
				// instead of completing startup.
				if (!quitHappened)
					addin.StartupComplete();
				else
					addin.ErrorStarting();

				log.Debug("Plugin init completed");
			}
			catch (ObjectDisposedException e)
			{
				log.Error("Error:", e);
			}			
			catch (System.Exception e)
			{
				// Any other failure marks the add-in as failed before the error is shown, so State
				// reports FAILED_TO_START.
				addin.ErrorStarting();
				userMessage.ShowError("Error loading the " + Product.AddinName, e);
				log.Error("Error:", e);
				
			}
		}

		public void OnBeginShutdown(ref Array custom)
		{
			log.Debug("OnBeginShutdown");
		}

		/// <summary>
		/// Builds two messengers: one that reports errors and needs the Outlook Application through
		/// Init, and a plain one without reporting.
		/// </summary>
		private void ConfigureUserMessages(Application app)
		{
			IOutlookUserMessageInit userMessageInit = new UserMessageWithReporting(new OutlookMailSender(), new NORSALIO.Common.BugReport.BugReporter());
			userMessageInit.Init(app);
			userMessage = userMessageInit;
			userMessageWithoutReporting = new UserMessageWithoutReporting();
		}

		#endregion

		#region _FormRegionStartup Members
		/// <summary>
		/// Passes straight through to the add-in's form region support with no catch, so exceptions
		/// propagate to the caller.
		/// </summary>
		public object GetFormRegionStorage(string FormRegionName, object Item, int LCID, OlFormRegionMode FormRegionMode, OlFormRegionSize FormRegionSize)
		{
			return addin.FormRegionSupport.GetFormRegionStorage(FormRegionName, Item, LCID, FormRegionMode, FormRegionSize);
		}

		public void BeforeFormRegionShow(FormRegion FormRegion)
		{
			addin.FormRegionSupport.BeforeFormRegionShow(FormRegion);
		}

		public object GetFormRegionManifest(string FormRegionName, int LCID)
		{
			return addin.FormRegionSupport.GetFormRegionManifest(FormRegionName, LCID);
		}

		public object GetFormRegionIcon(string FormRegionName, int LCID, OlFormRegionIcon Icon)
		{
			return addin.FormRegionSupport.GetFormRegionIcon(FormRegionName, LCID, Icon);
		}
		#endregion

		#region IRibbonExtensibility Members
		public string GetCustomUI(string RibbonID)
		{
			try
			{
				log.DebugFormat("GetCustomUI: {0}", RibbonID);
				return addin.RibbonSupport.GetCustomUI(RibbonID);
			}
			catch (System.Exception e)
			{
				userMessage.ShowError(e);
				// Returns null, meaning no custom UI markup for this ribbon.
				return null;
			}
		}
		#endregion

		#region IRibbonSupport Members

		public void OnLoadRibbon(IRibbonUI ui)
		{
			try 
			{
				log.Debug("LoadRibbon");
				addin.RibbonSupport.OnLoadRibbon(ui);
			}
			catch (System.Exception e)
			{
				userMessage.ShowError(e);
			}
		}

		public IPictureDisp GetImageForButton(string imageName)
		{
			try 
			{
				log.DebugFormat("GetImageForButton: {0}", imageName);
				return addin.RibbonSupport.GetImageForButton(imageName);
			}
			catch (System.Exception e)
			{
				userMessage.ShowError(e);
				// Returns null, so the control gets no image.
				return null;
			}
		}

		public void THRUButtonClick(IRibbonControl control)
		{
			try
			{
				log.DebugFormat("THRUButtonClick: {0}", control.Id);
				addin.RibbonSupport.THRUButtonClick(control);
			}
			catch (System.Exception e)
			{
				userMessage.ShowError(e);
			}
		}

		/// <summary>
		/// CancelDefault is passed by reference so the delegate can cancel Outlook's built-in
		/// action for the control.
		/// </summary>
		public void StandardButtonClick(IRibbonControl control, ref bool CancelDefault)
		{
			try
			{
				log.DebugFormat("StandardButtonClick: {0}", control.Id);
				addin.RibbonSupport.StandardButtonClick(control, ref CancelDefault);
			}
			catch (System.Exception e)
			{
				userMessage.ShowError(e);
			}
		}
		
		public void StandardAction(IRibbonControl control, bool pressed)
		{
			try
			{
				log.DebugFormat("StandardAction: {0}", control.Id);
				addin.RibbonSupport.StandardAction(control, pressed);
			}
			catch (System.Exception e)
			{
				userMessage.ShowError(e);
			}
		}

		public bool GetVisible(IRibbonControl control)
		{
			try
			{
				log.DebugFormat("GetVisible: {0}", control.Id);
				return addin.RibbonSupport.GetVisible(control);
			}
			catch (System.Exception e)
			{
				userMessage.ShowError(e);
				// Returns true on failure, so the control stays visible.
				return true;
			}
		}

		public bool GetEnabled(IRibbonControl control)
		{
			try
			{
				log.DebugFormat("GetEnabled: {0}", control.Id);
				return addin.RibbonSupport.GetEnabled(control);
			}
			catch (System.Exception e)
			{
				userMessage.ShowError(e);
				// Returns true on failure, so the control stays enabled.
				return true;
			}
		}
		#endregion
	}
}
