// Stand-in for the Outlook host: loads a COM add-in the way Outlook does (by its ProgId, through
// IDTExtensibility2) and gives it the host's calls: connection, startup, the ribbon callbacks
// named in the add-in's ribbon XML, the form-region callbacks, and shutdown.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Xml;
using Extensibility;
using Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
	public class AddinHost
	{
		public const string AddinProgId = "THRU.OutlookAddIn";

		/// <summary>
		/// Outlook loads the add-in through its COM shim, which Outlook lists among its COM add-ins
		/// (the shim's Object is the add-in): the host does the shim's part.
		/// </summary>
		public const string ShimProgId = "GARNOZAAddinShim.Connect";

		private readonly ApplicationClass app;
		private object addin;
		private Office2007.RibbonUI ribbon;

		public AddinHost(ApplicationClass app)
		{
			this.app = app;
		}

		public ApplicationClass Application { get { return app; } }
		public object Addin { get { return addin; } }
		public Office2007.RibbonUI Ribbon { get { return ribbon; } }

		/// <summary>
		/// Finds the class registered under the ProgId in the add-in assemblies beside the host
		/// (as Outlook finds it in the registry) and creates it.
		/// </summary>
		public static object CreateAddin(string progId)
		{
			string dir = Path.GetDirectoryName(typeof(AddinHost).Assembly.Location);
			foreach (string file in Directory.GetFiles(dir, "NORSALIO.Outlook.dll"))
				foreach (Type type in Assembly.LoadFrom(file).GetExportedTypes())
				{
					var id = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
					if (id != null && id.Value == progId)
						return Activator.CreateInstance(type);
				}
			throw new COMException("Class not registered: " + progId, unchecked((int)0x80040154));
		}

		/// <summary>
		/// The add-in's own debug switches (its DebugParams setting, HKCU\Software\THRU\Client), written
		/// before the start when not null. Away from Windows the host's windows are not Win32 windows
		/// the add-in could subclass or hook, so both are off there by default.
		/// </summary>
		public string DebugParams = Environment.OSVersion.Platform == PlatformID.Win32NT ? null : "DisableSubclassing,DisableHooks";

		/// <summary>
		/// The folder the add-in's installer would record (HKLM\Software\THRU\Client, InstallationPath):
		/// the add-in finds its form templates there. The host's own folder holds the stand-in forms.
		/// </summary>
		public string InstallationPath = AppDomain.CurrentDomain.BaseDirectory;

		/// <summary>Outlook's start: connection, the first explorer, then startup complete.</summary>
		public void Start()
		{
			// The add-in's settings key Software\THRU\Client, put back as it was on Quit.
			string path = @"Software\THRU\Client";
			if (DebugParams != null) Set(Microsoft.Win32.Registry.CurrentUser, path, "DebugParams", DebugParams);
			if (InstallationPath != null) Set(Microsoft.Win32.Registry.LocalMachine, path, "InstallationPath", InstallationPath);
			ChannelServices.RegisterChannel(new IpcServerChannel("OutlookHost", InstancePort), false);
			RemotingServices.Marshal(new Instance(this), "Instance");
			addin = CreateAddin(AddinProgId);
			app.AddIns.Add(ShimProgId, "THRU Outlook add-in", addin);
			Array custom = new object[0];
			((IDTExtensibility2)addin).OnConnection(app, ext_ConnectMode.ext_cm_Startup, app.AddIns, ref custom);
			app.OpenExplorer(null, false);
			((IDTExtensibility2)addin).OnStartupComplete(ref custom);
		}

		/// <summary>Outlook's end: Quit, then the add-in is told of the shutdown and disconnected.</summary>
		public void Quit()
		{
			app.Quit();
			Array custom = new object[0];
			((IDTExtensibility2)addin).OnBeginShutdown(ref custom);
			((IDTExtensibility2)addin).OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
			foreach (Action restore in restores) restore();
			restores.Clear();
		}

		private readonly List<Action> restores = new List<Action>();

		private void Set(Microsoft.Win32.RegistryKey hive, string path, string name, string value)
		{
			using (var key = hive.CreateSubKey(path))
			{
				object previous = key.GetValue(name);
				key.SetValue(name, value);
				restores.Insert(0, delegate
				{
					using (var k = hive.CreateSubKey(path))
						if (previous == null) k.DeleteValue(name, false); else k.SetValue(name, previous);
				});
			}
		}

		// ribbon

		/// <summary>The add-in's ribbon XML for the ribbon id (null or empty when it adds none).</summary>
		public string GetCustomUI(string ribbonId)
		{
			var ext = addin as Office2007.IRibbonExtensibility;
			return ext == null ? null : ext.GetCustomUI(ribbonId);
		}

		/// <summary>The buttons of the ribbon XML: id, label and the callbacks they name.</summary>
		public List<RibbonButton> RibbonButtons(string ribbonId)
		{
			var buttons = new List<RibbonButton>();
			string xml = GetCustomUI(ribbonId);
			if (string.IsNullOrEmpty(xml)) return buttons;
			var doc = new XmlDocument();
			doc.LoadXml(xml);
			string onLoad = doc.DocumentElement.GetAttribute("onLoad");
			if (onLoad.Length > 0 && ribbon == null)
			{
				ribbon = new Office2007.RibbonUI();
				Call(onLoad, ribbon);
			}
			foreach (XmlElement e in doc.GetElementsByTagName("*"))
			{
				if (e.LocalName != "button" && e.LocalName != "toggleButton") continue;
				if (e.HasAttribute("idMso") && !e.HasAttribute("onAction")) continue;
				buttons.Add(new RibbonButton(e.HasAttribute("id") ? e.GetAttribute("id") : e.GetAttribute("idMso"),
					e.GetAttribute("label"), e.GetAttribute("tag"), e.GetAttribute("onAction"),
					e.GetAttribute("getVisible"), e.GetAttribute("getEnabled"), e.HasAttribute("idMso")));
			}
			foreach (XmlElement e in doc.GetElementsByTagName("command"))
				buttons.Add(new RibbonButton(e.GetAttribute("idMso"), e.GetAttribute("idMso"), "", e.GetAttribute("onAction"), "", e.GetAttribute("getEnabled"), true));
			return buttons;
		}

		public bool IsVisible(RibbonButton button, Inspector context)
		{
			return button.GetVisible.Length == 0 || (bool)Call(button.GetVisible, Control(button, context));
		}

		public bool IsEnabled(RibbonButton button, Inspector context)
		{
			return button.GetEnabled.Length == 0 || (bool)Call(button.GetEnabled, Control(button, context));
		}

		/// <summary>
		/// A click: the button's onAction callback. For a repurposed built-in control the
		/// callback may cancel the built-in action; true when it ran.
		/// </summary>
		public bool Click(RibbonButton button, Inspector context)
		{
			if (button.OnAction.Length == 0) return true;
			MethodInfo m = addin.GetType().GetMethod(button.OnAction);
			object[] args = m.GetParameters().Length == 2 && m.GetParameters()[1].ParameterType.IsByRef
				? new object[] { Control(button, context), false }
				: m.GetParameters().Length == 2 ? new object[] { Control(button, context), true } : new object[] { Control(button, context) };
			m.Invoke(addin, args);
			return !(args.Length == 2 && m.GetParameters()[1].ParameterType.IsByRef && (bool)args[1]);
		}

		private static Office2007.IRibbonControl Control(RibbonButton button, Inspector context)
		{
			return new Office2007.RibbonControl(button.Id, button.Tag, context);
		}

		private object Call(string callback, params object[] args)
		{
			MethodInfo m = addin.GetType().GetMethod(callback);
			if (m == null) throw new MissingMethodException(addin.GetType().Name, callback);
			return m.Invoke(addin, args);
		}

		// single instance

		/// <summary>The port of the running host (one for each user), which later starts hand over to.</summary>
		private static string InstancePort { get { return "OutlookExampleHost-" + Environment.UserName; } }

		/// <summary>Raised (on a remoting thread) when a host started later hands over to this one.</summary>
		public event Action HandedOver;

		public class Instance : MarshalByRefObject
		{
			private readonly AddinHost host;
			public Instance(AddinHost host) { this.host = host; }
			public void HandOver() { if (host.HandedOver != null) host.HandedOver(); }
			public override object InitializeLifetimeService() { return null; }
		}

		/// <summary>Outlook is single-instance: a start while a host runs hands over to the running one (true when one took it).</summary>
		public static bool HandOverToRunning()
		{
			var channel = new IpcClientChannel("OutlookHostClient", new BinaryClientFormatterSinkProvider());
			ChannelServices.RegisterChannel(channel, false);
			try
			{
				((Instance)Activator.GetObject(typeof(Instance), "ipc://" + InstancePort + "/Instance")).HandOver();
				return true;
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				ChannelServices.UnregisterChannel(channel);
			}
		}

		// form regions

		/// <summary>The add-in's form regions for each message class, as its installer registers them for Outlook 2007.</summary>
		public static readonly Dictionary<string, string[]> FormRegions = new Dictionary<string, string[]>
		{
			{ "IPM.Note.THRU Message", new[] { "NewMessageRegion", "PrivateMessageRegion" } },
			{ "IPM.Note.Edit THRU Message", new[] { "EditMessageRegion", "PrivateMessageRegion" } },
		};

		/// <summary>
		/// Outlook 2007 opening an inspector: each region registered for the item's class that the
		/// add-in gives a form for, as a page of the region's design (its controls bound to the item),
		/// after BeforeFormRegionShow.
		/// </summary>
		public List<MSForms.UserFormClass> ShowFormRegions(Inspector inspector)
		{
			var shown = new List<MSForms.UserFormClass>();
			var item = inspector.CurrentItem as MailItemClass;
			string[] names;
			if (!app.Version.StartsWith("12") || item == null || !FormRegions.TryGetValue(item.MessageClass, out names)) return shown;
			var mode = item.Sent ? Outlook2007.OlFormRegionMode.olFormRegionRead : Outlook2007.OlFormRegionMode.olFormRegionCompose;
			foreach (string name in names)
			{
				var storage = FormRegionStorage(name, item, mode) as byte[];
				if (storage == null) continue;
				var pages = new PagesClass();
				FormTemplate.Parse(System.Text.Encoding.UTF8.GetString(storage).Split('\n')).Apply(item, pages, (ItemPropertiesClass)item.ItemProperties);
				var form = (MSForms.UserFormClass)pages[1];
				((Outlook2007._FormRegionStartup)addin).BeforeFormRegionShow(new Outlook2007.FormRegionClass(inspector, form, mode));
				shown.Add(form);
			}
			return shown;
		}

		/// <summary>The region's manifest and the form the add-in gives for the item (null when none).</summary>
		public object FormRegionStorage(string regionName, object item, Outlook2007.OlFormRegionMode mode)
		{
			var regions = addin as Outlook2007._FormRegionStartup;
			if (regions == null || regions.GetFormRegionManifest(regionName, 1033) == null) return null;
			return regions.GetFormRegionStorage(regionName, item, 1033, mode, Outlook2007.OlFormRegionSize.olFormRegionTypeAdjoining);
		}
	}

	public class RibbonButton
	{
		public RibbonButton(string id, string label, string tag, string onAction, string getVisible, string getEnabled, bool builtIn)
		{
			Id = id; Label = label; Tag = tag; OnAction = onAction; GetVisible = getVisible; GetEnabled = getEnabled; BuiltIn = builtIn;
		}

		public string Id { get; private set; }
		public string Label { get; private set; }
		public string Tag { get; private set; }
		public string OnAction { get; private set; }
		public string GetVisible { get; private set; }
		public string GetEnabled { get; private set; }
		public bool BuiltIn { get; private set; }
	}
}
