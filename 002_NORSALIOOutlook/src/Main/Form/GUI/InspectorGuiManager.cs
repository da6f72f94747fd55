/*
 * Manages the toolbar or ribbon controls of one Outlook inspector window. Each PluginAction key
 * pairs an IAction with the IActionControl buttons that trigger it. A pluggable strategy creates
 * the buttons and reacts to activation. While the window is active, a keyboard hook routes
 * matching keystrokes to actions. A close seen by the subclasser during an activation handler is
 * only acted on once the outermost handler finishes. The factory picks a manager and strategy name
 * by inspector type and ribbon support, and resolves both through a service locator. The Thru
 * manager adds form fields, an expiry-date calendar, an attachments view and layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;
using NORSALIO.Framework;
using NORSALIO.Outlook.Common;
using NORSALIO.Outlook.Common.Hook;
using NORSALIO.Outlook.Main.Config;
using NORSALIO.Outlook.Main.Form.Attachment;
using NORSALIO.Outlook.Main.Form.GUI.Strategies;
using NORSALIO.Outlook.Main.PluginActions;
using NORSALIO.Outlook.MyDistrib;
using NORSALIO.Outlook.MyDistrib.Folder;
using NORSALIO.Platform;
using NORSALIO.WS.Features;
using log4net;
using MSForms;
using Office = Microsoft.Office.Core;
using Outlook2007;
using Properties;

namespace NORSALIO.Outlook.Main.Form.GUI
{
	using Outlook = Microsoft.Office.Interop.Outlook;

	internal partial class PelteRexActionControl : IActionControl
	{
		/// <summary>
		/// Wrapped button; its enabled state is read and written through get_Enabled/set_Enabled,
		/// and clicks are re-raised as Action with the button as sender.
		/// </summary>
		private JalriTor.PelteRex button;

		public bool Enabled
		{
			get
			{
				return button.get_Enabled();
			}
			set
			{
				button.set_Enabled(ref value);
			}
		}

		public event EventHandler Action;

		private void OnClick()
		{
			Fire.Event(Action, button, EventArgs.Empty);
		}

		public void Attach()
		{
		}
	}
	public partial class BaseInspectorGuiManager : IInspectorGuiManagerInit, IInspectorGuiManager, IInspectorRibbonListener, IDisposable, IInspectorGuiManagerControl
	{
		private static ILog log = LogManager.GetLogger(typeof(BaseInspectorGuiManager));

		/// <summary>
		/// Strategy that creates buttons, answers ribbon visibility and enabled queries and reacts
		/// to activation; it must be set through SetStrategy before Init or CreateControls.
		/// </summary>
		private IInspectorGuiStrategy strategy;

		private IInspectorProcessor processor;

		private IKeyboardHookFactory hookFactory;

		private IKeyboardHook keyboardHook;

		private IInspectorSubclasserFactory subclasserFactory;

		private IInspectorSubclasser subclasser;

		/// <summary>
		/// Controls and actions are kept apart so that either one can be registered first;
		/// whichever arrives second links them.
		/// </summary>
		private Dictionary<PluginAction, List<IActionControl>> controls = new Dictionary<PluginAction, List<IActionControl>>();

		private Dictionary<PluginAction, IAction> actions = new Dictionary<PluginAction, IAction>();

		/// <summary>
		/// Keystrokes only to be captured by the hook; they are merged with the shortcuts of
		/// registered actions when the hook is installed.
		/// </summary>
		private List<KeyStroke> disabledShortcuts = new List<KeyStroke>();

		private List<KeyStroke> registeredShortcuts = new List<KeyStroke>();

		private ISafeCall safe;

		private IConfigurationManager model;

		/// <summary>
		/// Depth of nested activation handlers; FinalizeIfNeeded closes the inspector only when
		/// this is back at zero.
		/// </summary>
		private int eventCounter = 0;

		/// <summary>
		/// Set once a close has been requested, so the inspector is closed at most once.
		/// </summary>
		private bool closing = false;

		public BaseInspectorGuiManager(IKeyboardHookFactory hookFactory, IInspectorSubclasserFactory subclasserFactory, ISafeCall safe, IConfigurationManager model)
		{
			this.hookFactory = hookFactory;
			this.subclasserFactory = subclasserFactory;
			this.safe = safe;
			this.model = model;
		}

		public void SetStrategy(IInspectorGuiStrategy newStrategy)
		{
			strategy = newStrategy;
		}

		public virtual void Init(IInspectorProcessor newProcessor)
		{
			processor = newProcessor;
			Subscribe(Processor.Inspector);
		}

		protected virtual void CreateGuiControls()
		{
		}

		public void RegisterAction(PluginAction actionType, IAction action)
		{
			// The same action type must not be registered twice; in release builds Dictionary.Add
			// throws instead.
			Debug.Assert(!actions.ContainsKey(actionType));

			actions.Add(actionType, action);
			registeredShortcuts.AddRange(action.AssociatedShortcuts);

			// Controls registered before this action are handed to it now; later controls are
			// attached in RegisterControl.
			if(controls.ContainsKey(actionType))
			{
				action.AddControls(controls[actionType]);
			}
		}

		/// <summary>
		/// Returns true only if the strategy buttons and the GUI controls were built. If
		/// InvalidFormVersionException is thrown before controlsCreated is set, the error is shown
		/// and false is returned. Activate also runs here, so the first activation follows control
		/// creation.
		/// </summary>
		public bool CreateControls()
		{
			bool controlsCreated = false;
			Safe.Call(delegate
			                            {
			                            	try
			                            	{
			                            		NotifyStrategy(strategy.CreateButtons);

			                            		CreateGuiControls();

			                            		controlsCreated = true;

			                            		Activate();
			                            	}
			                            	catch(InvalidFormVersionException ex)
			                            	{
			                            		Show.Error(ex);
			                            	}
			                            });

			return controlsCreated;
		}

		public void RegisterControl(PluginAction actionType, IActionControl control)
		{
			// Null controls, such as buttons a form lacks, are ignored so callers need not check.
			if(control == null)
				return;

			if(!controls.ContainsKey(actionType))
			{
				controls.Add(actionType, new List<IActionControl>());
			}

			controls[actionType].Add(control);

			if(actions.ContainsKey(actionType))
			{
				actions[actionType].AddControl(control);
			}
		}

		/// <summary>
		/// The control is detached from its action only if it was in the list, so a second call for
		/// the same control does nothing.
		/// </summary>
		public void UnregisterControl(PluginAction actionType, IActionControl control)
		{
			if(controls.ContainsKey(actionType))
			{
				bool removed = controls[actionType].Remove(control);
				if(removed)
				{
					if(actions.ContainsKey(actionType))
						actions[actionType].RemoveControl(control);
				}
			}
		}

		/// <summary>
		/// Returns false when the id maps to a registered action, which is then executed, and true
		/// when no action handled it.
		/// </summary>
		public bool ExecuteAction(string actionId)
		{
			PluginAction actionType = strategy.GetActionType(actionId);
			if(actions.ContainsKey(actionType))
			{
				actions[actionType].Execute();
				return false;
			}

			return true;
		}

		public bool IsVisible(string controlId)
		{
			return strategy.IsVisible(controlId);
		}

		public bool IsEnabled(string actionId)
		{
			return strategy.IsEnabled(actionId);
		}

		public Outlook._MailItem Item
		{
			get
			{
				return Processor.Item;
			}
		}

		protected ISafeCall Safe
		{
			get
			{
				return safe;
			}
		}

		public bool AllowToolbarsCustomization
		{
			set
			{
				// DisableCustomize is the inverse of the value set, so passing false blocks
				// customization; the CommandBars COM object is released when the using block ends.
				Office.CommandBars commandBars = Processor.Inspector.CommandBars;
				using(Com.Object(commandBars))
				{
					commandBars.DisableCustomize = !value;
				}
			}
		}

		protected IInspectorProcessor Processor
		{
			get
			{
				return processor;
			}
		}

		/// <summary>
		/// The subclasser is created lazily on first activation, and every later call reuses it.
		/// The strategy and keyboard hook then run inside ActivationEvent, so a close arriving
		/// meanwhile is deferred.
		/// </summary>
		public void Activate()
		{
			if(subclasser == null)
			{
				CreateSubclasser();
			}

			Safe.Call<IInspectorSubclasser>(OnActivate, subclasser);

			ActivationEvent(delegate
			                                             {
			                                             	NotifyStrategy(strategy.Activate);

			                                             	InstallKeyboardHook();
			                                             });
		}

		private void CreateSubclasser()
		{
			// With subclassing disabled, DummySubclasser stands in; it never reports
			// CloseHappened, so FinalizeIfNeeded never closes the window.
			if(model.DebugParamEnabled(DebugParams.DisableSubclassing))
			{
				subclasser = new DummySubclasser();
			}
			else
			{
				subclasser = subclasserFactory.GetInspectorSubclasser(Processor.Id, Processor.Inspector);
			}
		}

		/// <summary>
		/// Hook for subclasses; ThruInspectorGuiManager overrides it to bring the window to the
		/// front.
		/// </summary>
		protected virtual void OnActivate(IInspectorSubclasser subclasser)
		{
		}

		/// <summary>
		/// Removes the hook before notifying the strategy, the reverse of the order used in
		/// Activate.
		/// </summary>
		public void Deactivate()
		{
			ActivationEvent(delegate
			                                             {
			                                             	UninstallKeyboardHook();

			                                             	NotifyStrategy(strategy.Deactivate);
			                                             });
		}

		/// <summary>
		/// Gives the strategy the inspector's CommandBars and this manager, and releases the COM
		/// object afterwards.
		/// </summary>
		private void NotifyStrategy(BinaryAction<Office.CommandBars, IInspectorGuiManagerControl> action)
		{
			Safe.Call(delegate
			                            	{
			                            		Office.CommandBars commandBars = Processor.Inspector.CommandBars;
			                            		using(Com.Object(commandBars))
			                            		{
			                            			action(commandBars, this);
			                            		}
			                            	});
		}

		/// <summary>
		/// Brackets the action with the counter, so the subclasser sees InActivate during it. A
		/// close recorded meanwhile is then handled once the counter is back at zero. For example,
		/// an Activate nested in a Deactivate raises the counter to 2, leaves it at 1 with no
		/// close, and the outer call then closes at 0.
		/// </summary>
		private void ActivationEvent(NoArgsAction action)
		{
			StartEventHandler();
			Safe.Call(action);
			StopEventHandler();

			FinalizeIfNeeded();
		}

		private void StopEventHandler()
		{
			if(subclasser != null) subclasser.InActivate = false;
			--eventCounter;
		}

		private void StartEventHandler()
		{
			++eventCounter;
			if(subclasser != null) subclasser.InActivate = true;
		}

		private void FinalizeIfNeeded()
		{
			// Fires only once: needs a recorded close, no running handler and no earlier close
			// request; the item is closed with a save prompt.
			if(!closing && subclasser != null && subclasser.CloseHappened && eventCounter == 0)
			{
				const string FINALIZE_LOG = "FinalizeIfNeeded started, id={0}, EventCounter={1}, WM_CLOSE received={2}";

				log.Debug(string.Format(FINALIZE_LOG, Processor.Id, eventCounter, subclasser.CloseHappened));

				closing = true;
				log.Debug("Calling Close");
				Processor.CloseInspector(Outlook.OlInspectorClose.olPromptForSave);
			}
		}

		private void InstallKeyboardHook()
		{
			if(model.DebugParamEnabled(DebugParams.DisableHooks))
				return;

			// When there are neither action shortcuts nor disabled shortcuts, no hook is created
			// at all.
			List<KeyStroke> allShortcuts = Merge.Lists(registeredShortcuts, disabledShortcuts);
			if(Is.NullOrEmpty(allShortcuts)) return;

			IKeyboardHook hook = GetKeyboardHook();
			hook.SetFilter(allShortcuts);
			hook.Install();
			log.Debug("KeyboardHook installed");
		}

		private void UninstallKeyboardHook()
		{
			if(model.DebugParamEnabled(DebugParams.DisableHooks))
				return;

			if(keyboardHook != null)
				keyboardHook.Uninstall();
		}

		/// <summary>
		/// The hook is created lazily and subscribed once; later installs reuse the same instance
		/// and handler.
		/// </summary>
		private IKeyboardHook GetKeyboardHook()
		{
			if(keyboardHook == null)
			{
				keyboardHook = hookFactory.Create();
				keyboardHook.KeyPressed += OnKeyPressed;
			}

			return keyboardHook;
		}

		/// <summary>
		/// Actions are copied to a list to use Find, so the first action whose shortcut matches in
		/// dictionary order runs. Keystrokes that pass the filter but match no action, such as the
		/// disabled shortcuts, are only logged.
		/// </summary>
		private void OnKeyPressed(object sender, KeyboardHookEventArgs e)
		{
			List<IAction> allActions = new List<IAction>(actions.Values);

			IAction action = allActions.Find(delegate(IAction candidate)
			                                          	{
			                                          		return candidate.ShortcutMatch(e.KeyStroke);
			                                          	});

			if(action != null)
			{
				action.Execute();
			}
			else
			{
				log.Debug(e.KeyStroke + " disabled");
			}
		}

		/// <summary>
		/// Replaces the list rather than adding to it; the new list is used at the next
		/// InstallKeyboardHook, that is, at the next activation.
		/// </summary>
		public void DisableShortcuts(List<KeyStroke> shortcuts)
		{
			disabledShortcuts = shortcuts;
		}

		/// <summary>
		/// Release order: hook, inspector subscription, subclasser Closed flag, control-to-action
		/// links, strategy, then the subclass's DoDispose.
		/// </summary>
		public void Dispose()
		{
			if(keyboardHook != null)
			{
				keyboardHook.Dispose();
			}

			Unsubscribe(Processor.Inspector);

			if(subclasser != null)
			{
				subclasser.Closed = true;
			}

			UnregisterControls();
			DisposeStrategy();
			DoDispose();
		}

		/// <summary>
		/// Only controls whose type has an action need detaching; all entries are then dropped by
		/// Clear.
		/// </summary>
		private void UnregisterControls()
		{
			foreach(KeyValuePair<PluginAction, List<IActionControl>> pair in controls)
			{
				PluginAction controlId = pair.Key;
				List<IActionControl> listOfControls = pair.Value;
				if(actions.ContainsKey(controlId))
				{
					IAction action = actions[controlId];
					listOfControls.ForEach(action.RemoveControl);
				}
			}

			controls.Clear();
		}

		private void DisposeStrategy()
		{
			strategy.Dispose(Processor.Inspector);
		}

		protected virtual void DoDispose()
		{
		}
	}
	internal class DummySubclasser : IInspectorSubclasser
	{
		private bool closed = false;

		public bool InActivate
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public bool CloseHappened
		{
			get
			{
				return false;
			}
		}

		public bool Closed
		{
			get
			{
				return closed;
			}
			set
			{
				closed = value;
			}
		}

		public IntPtr HWnd
		{
			get
			{
				return IntPtr.Zero;
			}
		}
	}
	internal class CommandButtonActionControl : IActionControl
	{
		/// <summary>
		/// Click is subscribed in the constructor and must be removed through Free to stop the
		/// button raising Action.
		/// </summary>
		private CommandButton button;

		public CommandButtonActionControl(CommandButton button)
		{
			this.button = button;
			button.Click += OnClick;
		}

		public void Free()
		{
			button.Click -= OnClick;
		}

		public bool Enabled
		{
			get
			{
				return button.Enabled;
			}
			set
			{
				button.Enabled = value;
			}
		}

		public event EventHandler Action;

		private void OnClick()
		{
			Fire.Event(Action, button, EventArgs.Empty);
		}

		public void Attach()
		{
		}
	}
	public class InspectorGuiManagerFactory : IInspectorGuiManagerFactory
	{
		private IServiceLocator locator;

		private IOutlookUtils outlookUtils;

		/// <summary>
		/// Maps (inspector type, ribbon supported) to (manager object name, strategy object name)
		/// in the service locator.
		/// </summary>
		private Dictionary<Pair<InspectorType, bool>, Pair<string, string>> generators;

		public InspectorGuiManagerFactory(IServiceLocator locator, IOutlookUtils outlookUtils)
		{
			this.locator = locator;
			this.outlookUtils = outlookUtils;

			generators = new Dictionary<Pair<InspectorType, bool>, Pair<string, string>>();
			generators.Add(Toolbar(InspectorType.MAIL), Base("MailInspectorGuiToolbarStrategy"));
			generators.Add(Toolbar(InspectorType.THRU_NEW), Thru("ThruNewInspectorGuiToolbarStrategy"));
			generators.Add(Toolbar(InspectorType.THRU_EDIT), Thru("ThruEditInspectorGuiToolbarStrategy"));

			generators.Add(Ribbon(InspectorType.MAIL), Base("MailInspectorGuiRibbonStrategy"));
			generators.Add(Ribbon(InspectorType.THRU_NEW), Thru("ThruNewInspectorGuiRibbonStrategy"));
			generators.Add(Ribbon(InspectorType.THRU_EDIT), Thru("ThruEditInspectorGuiRibbonStrategy"));
		}

		/// <summary>
		/// Example: a THRU_EDIT inspector on OL2007 gives key (THRU_EDIT, true) and resolves
		/// ThruInspectorGuiManager with ThruEditInspectorGuiRibbonStrategy. An unmapped type yields
		/// null.
		/// </summary>
		public IInspectorGuiManager CreateGuiManager(Outlook._Inspector inspector)
		{
			InspectorType type = GetInspector.Type(inspector, outlookUtils.Version);

			Pair<InspectorType, bool> key = new Pair<InspectorType, bool>(type, RibbonSupported);
			if(generators.ContainsKey(key))
			{
				return CreateManager(generators[key].First, generators[key].Second);
			}

			return null;
		}

		/// <summary>
		/// The strategy is injected before the manager is returned, meeting the precondition of
		/// Init and CreateControls.
		/// </summary>
		private IInspectorGuiManager CreateManager(string managerName, string strategyName)
		{
			IInspectorGuiManagerInit result = locator.GetObject<IInspectorGuiManagerInit>(managerName);

			result.SetStrategy(locator.GetObject<IInspectorGuiStrategy>(strategyName));

			return result;
		}

		private static Pair<InspectorType, bool> Ribbon(InspectorType type)
		{
			return new Pair<InspectorType, bool>(type, true);
		}

		private static Pair<InspectorType, bool> Toolbar(InspectorType type)
		{
			return new Pair<InspectorType, bool>(type, false);
		}

		private static Pair<string, string> Thru(string strategyName)
		{
			return new Pair<string, string>("ThruInspectorGuiManager", strategyName);
		}

		private static Pair<string, string> Base(string strategyName)
		{
			return new Pair<string, string>("BaseInspectorGuiManager", strategyName);
		}

		/// <summary>
		/// True only for OL2007; every other version gets the toolbar strategies.
		/// </summary>
		private bool RibbonSupported
		{
			get
			{
				return outlookUtils.Version == OLVersion.OL2007;
			}
		}
	}
	internal class OlkCommandButtonActionControl : IActionControl
	{
		private OlkCommandButton button;

		public OlkCommandButtonActionControl(OlkCommandButton button)
		{
			this.button = button;
			button.Click += OnClick;
		}

		public void Free()
		{
			button.Click -= OnClick;
		}

		public bool Enabled
		{
			get
			{
				return button.Enabled;
			}
			set
			{
				button.Enabled = value;
			}
		}

		public event EventHandler Action;

		private void OnClick()
		{
			Fire.Event(Action, button, EventArgs.Empty);
		}

		public void Attach()
		{
		}
	}
	public class ThruInspectorGuiManager : BaseInspectorGuiManager, IThruInspectorGuiManager, IInspectorGuiManager, IInspectorRibbonListener, IDisposable, IRegions
	{
		private static ILog log = LogManager.GetLogger(typeof(ThruInspectorGuiManager));

		/// <summary>
		/// Spacing used by LayoutControls between a label and its control.
		/// </summary>
		public const int CONTROLS_GAP = 3;

		private NORSALIOFormControls formControls;

		private ISynchronizeInvoke invoker;

		private IAttachmentsViewController ctl;

		private ICalendarForm calendar;

		private IOutlookUtils olUtils;

		public event NoArgsAction InitFinished;

		public ThruInspectorGuiManager(IKeyboardHookFactory hookFactory, IInspectorSubclasserFactory subclasserFactory, ISafeCall safe, ISynchronizeInvoke invoker, ICalendarForm calendar, IOutlookUtils olUtils, IConfigurationManager model) : base(hookFactory, subclasserFactory, safe, model)
		{
			this.invoker = invoker;
			this.calendar = calendar;
			this.olUtils = olUtils;
		}

		/// <summary>
		/// An edit-Thru item is checked before a new-Thru one; returns null when there is no item
		/// or it is neither.
		/// </summary>
		public byte[] GetMessageRegion()
		{
			if(Item != null)
			{
				if(ItemIs.EditThru(Item))
				{
					return Resources.EditMessageRegion;
				}

				if(ItemIs.NewThru(Item))
				{
					return Resources.NewMessageRegion;
				}
			}

			return null;
		}

		public byte[] GetProtectedMessageRegion()
		{
			if(Processor.Features != null && Processor.Features.IsEnabled(ServerFeature.PROTECTED_MESSAGE))
			{
				return Resources.PrivateMessageRegion;
			}
			else
				return null;
		}

		/// <summary>
		/// Requires RegisterAttachmentController to have been called first, because ctl is used
		/// without a null check. InitFinished is raised only after the attachments view is
		/// initialised.
		/// </summary>
		protected override void CreateGuiControls()
		{
			formControls = CreateControls(Processor.Inspector);

			olUtils.IfVersionIs(OLVersion.OL2002 | OLVersion.OL2003, delegate
			                                                                       	{
			                                                                       		formControls.ToCtrl.SetFocus();
			                                                                       	});
			formControls.ToCtrl.SetFocus();

			if(formControls.CalendpelteRex != null)
			{
				SetCalendpelteRexIcon(formControls.CalendpelteRex);

				// The calendar button gets both its control and its action here; the attach button
				// is registered only as a control, so it is linked to whatever ATTACH_FILES action
				// is registered.
				RegisterControl(PluginAction.CHANGE_EXP_DATE, new PelteRexActionControl(formControls.CalendpelteRex));

				RegisterAction(PluginAction.CHANGE_EXP_DATE, new SimpleAction(SelectDate));
			}

			if(formControls.AttachBtn != null)
			{
				RegisterControl(PluginAction.ATTACH_FILES, formControls.AttachBtn);
			}

			AttachmentsView attachmentsView = new AttachmentsView(formControls.Form, formControls.Controls, formControls.AttachmentsView, Safe, olUtils);

			AttachmentPathDialog attachmentPathDialog = new AttachmentPathDialog();

			ctl.Init(attachmentsView, attachmentPathDialog);

			Fire.Event(InitFinished);
		}

		protected virtual NORSALIOFormControls CreateControls(Outlook.Inspector inspector)
		{
			return new NORSALIOFormControls(inspector);
		}

		/// <summary>
		/// An empty expiry date opens the calendar on the current time; the chosen date is applied
		/// through UpdateExpireDate.
		/// </summary>
		private void SelectDate()
		{
			DateTime currentDate = Item.ExpiryTime;
			if(currentDate.Equals(OutlookConsts.EMPTY_DATE)) currentDate = DateTime.Now;

			Point location = GetCalendarLocation();

			calendar.Top = location.Y;
			calendar.Left = location.X;

			calendar.Show(currentDate, UpdateExpireDate);
		}

		/// <summary>
		/// Puts the calendar below the button with its right edge 5 units past the button's right
		/// edge. Example: button origin (100, 200), width 20, height 18, calendar width 150 gives
		/// left 100+20+5-150 = -25 and top 200+18+5 = 223.
		/// </summary>
		protected virtual Point GetCalendarLocation()
		{
			Point location = new Point(0, 0);
			Win32.ClientToScreen(((MSForms.IControl) formControls.CalendpelteRex)._GethWnd(), ref location);

			MSForms.IControl calendpelteRex = (MSForms.IControl) formControls.CalendpelteRex;

			int top = (int) (location.Y + calendpelteRex.Height + 5);
			int left = (int) (location.X + calendpelteRex.Width + 5 - calendar.Width);

			return new Point(left, top);
		}

		private void UpdateExpireDate(DateTime newDate)
		{
			DateTime currentDate = Item.ExpiryTime;
			// The item is written only when the date really changed.
			if(currentDate != newDate)
			{
				Item.ExpiryTime = newDate;
			}
		}

		/// <summary>
		/// Caption, Picture and Style are set by late-bound reflection, reusing one argument array;
		/// any failure is logged and the button keeps its current look.
		/// </summary>
		private static void SetCalendpelteRexIcon(JalriTor.PelteRex calendpelteRex)
		{
			try
			{
				Icon icon = new Icon(Resources.down_arrow, new Size(16, 16));
				stdole.IPictureDisp ipict = ImageHelper.GetIPictureDispFromHIcon(icon.Handle);

				Type calendarType = calendpelteRex.GetType();

				object[] parameters = new object[] {""};
				calendarType.InvokeMember("Caption", BindingFlags.SetProperty, null, calendpelteRex, parameters);

				parameters[0] = ipict;
				calendarType.InvokeMember("Picture", BindingFlags.SetProperty, null, calendpelteRex, parameters);

				parameters[0] = JalriTor.enStyle.Graphical;
				calendarType.InvokeMember("Style", BindingFlags.SetProperty, null, calendpelteRex, parameters);
			}
			catch(Exception ex)
			{
				log.Error("Error in SetCalendpelteRexIcon", ex);
			}
		}

		/// <summary>
		/// BringWindowOnTop is routed through the invoker rather than called directly on the
		/// current thread.
		/// </summary>
		protected override void OnActivate(IInspectorSubclasser subclasser)
		{
			Call.Using(invoker).Method<IInspectorSubclasser>(BringWindowOnTop, subclasser);
		}

		private static void BringWindowOnTop(IInspectorSubclasser subclasser)
		{
			if(subclasser != null && !Is.NullOrZero(subclasser.HWnd))
			{
				Win32.BringWindowOnTop(subclasser.HWnd);
			}
		}

		public void OnResize()
		{
			Safe.Call<NORSALIOFormControls>(LayoutControls, formControls);
		}

		/// <summary>
		/// Aligns the password control's right edge with the further right edge of the subject and
		/// notify fields, unless that would push its label into the date label. Example: edges 310
		/// and 210 give 310; date label 5+40+3 gives 48; label width 50 and control width 100 give
		/// max(101, 210) = 210. The label is then at 210-50-3 = 157.
		/// </summary>
		private static void LayoutControls(NORSALIOFormControls c)
		{
			float leftmostControl = Math.Max(c.SubjectCtrl.Left + c.SubjectCtrl.Width, c.NotifyCtrl.Left + c.NotifyCtrl.Width);
			float passwordCtrlLeft = c.DateLabel.Left + c.DateLabel.Width + CONTROLS_GAP;

			c.PasswordCtrl.Left = Math.Max(passwordCtrlLeft + c.PasswordLabel.Width + CONTROLS_GAP, leftmostControl - c.PasswordCtrl.Width);
			c.PasswordLabel.Left = c.PasswordCtrl.Left - c.PasswordLabel.Width - CONTROLS_GAP;

			c.AttachmentsView.Width = c.SubjectCtrl.Width;
		}

		/// <summary>
		/// Must be called before CreateControls, which initialises this controller with the new
		/// attachments view.
		/// </summary>
		public void RegisterAttachmentController(IAttachmentsViewController controller)
		{
			ctl = controller;
		}

		protected override void DoDispose()
		{
			if(formControls != null)
			{
				olUtils.IfVersionIs(OLVersion.OL2002 | OLVersion.OL2003, delegate
				                                                                       	{
				                                                                       		formControls.Dispose();
				                                                                       	});
				formControls.Dispose();
			}
		}
	}
}
