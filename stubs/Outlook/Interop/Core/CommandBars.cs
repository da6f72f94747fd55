// Stand-in for the Outlook host (Microsoft.Office.Core): the command bars of a window and their
// controls, kept in memory. A button's Click is raised by Execute (what a user's click does).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
	public class CommandBarsClass : CommandBars
	{
		private readonly List<CommandBarClass> bars = new List<CommandBarClass>();
		private static int lastInstanceId;

		public int Count { get { return bars.Count; } }

		/// <summary>A bar by its 1-based index or its name; a missing name fails as in Office.</summary>
		public CommandBar this[object Index]
		{
			get
			{
				if (Index is int)
				{
					int i = (int)Index;
					if (i < 1 || i > bars.Count) throw new COMException("Invalid index.", unchecked((int)0x80070057));
					return bars[i - 1];
				}
				foreach (CommandBarClass bar in bars)
					if (string.Equals(bar.Name, Convert.ToString(Index), StringComparison.OrdinalIgnoreCase)) return bar;
				throw new COMException("Invalid index.", unchecked((int)0x80070057));
			}
		}


		public bool DisableCustomize { get; set; }

		public IList<CommandBarClass> All { get { return bars; } }

		public CommandBar Add(object Name = null, object Position = null, object MenuBar = null, object Temporary = null)
		{
			var bar = new CommandBarClass(this, Convert.ToString(Name ?? "Custom " + (bars.Count + 1)),
				Position is MsoBarPosition ? (MsoBarPosition)Position : MsoBarPosition.msoBarTop, MenuBar is bool && (bool)MenuBar,
				++lastInstanceId);
			bars.Add(bar);
			return bar;
		}

		/// <summary>The first control of the id (and type, tag) on any bar, searched through popups too.</summary>
		public CommandBarControl FindControl(object Type = null, object Id = null, object Tag = null, object Visible = null)
		{
			foreach (CommandBarClass bar in bars)
			{
				CommandBarControl c = bar.FindControl(Type, Id, Tag, Visible, true);
				if (c != null) return c;
			}
			return null;
		}

		internal void Remove(CommandBarClass bar) { bars.Remove(bar); }

		public IEnumerator GetEnumerator() { return bars.ToArray().GetEnumerator(); }
	}

	public class CommandBarClass : CommandBar
	{
		private readonly CommandBarsClass owner;
		private readonly CommandBarControlsClass controls;

		public CommandBarClass(CommandBarsClass owner, string name, MsoBarPosition position, bool menuBar, int instanceId)
		{
			this.owner = owner;
			Name = name;
			Position = position;
			IsMenuBar = menuBar;
			InstanceId = instanceId;
			controls = new CommandBarControlsClass(this);
		}

		public string Name { get; private set; }
		public bool IsMenuBar { get; private set; }
		public int Index { get { return owner == null ? 0 : owner.All.IndexOf(this) + 1; } }
		public int InstanceId { get; private set; }
		public bool Visible { get; set; }
		public bool Enabled { get; set; } = true;
		public MsoBarPosition Position { get; set; }
		public MsoBarProtection Protection { get; set; }
		public CommandBarControls Controls { get { return controls; } }
		public CommandBarControlsClass ControlList { get { return controls; } }

		public CommandBarControl FindControl(object Type = null, object Id = null, object Tag = null, object Visible = null, object Recursive = null)
		{
			foreach (CommandBarControlClass c in controls.All)
			{
				if (c.Matches(Type, Id, Tag, Visible)) return c;
				var popup = c as CommandBarPopupClass;
				if (popup != null && !(Recursive is bool && !(bool)Recursive))
				{
					CommandBarControl inner = popup.CommandBar.FindControl(Type, Id, Tag, Visible, Recursive);
					if (inner != null) return inner;
				}
			}
			return null;
		}

		public void Delete() { if (owner != null) owner.Remove(this); }
	}

	public class CommandBarControlsClass : CommandBarControls
	{
		private readonly CommandBarClass bar;
		private readonly List<CommandBarControlClass> items = new List<CommandBarControlClass>();

		public CommandBarControlsClass(CommandBarClass bar) { this.bar = bar; }

		public int Count { get { return items.Count; } }

		public IList<CommandBarControlClass> All { get { return items; } }

		/// <summary>A control by its 1-based index or its caption.</summary>
		public CommandBarControl this[object Index]
		{
			get
			{
				if (Index is int)
				{
					int i = (int)Index;
					if (i < 1 || i > items.Count) throw new COMException("Invalid index.", unchecked((int)0x80070057));
					return items[i - 1];
				}
				foreach (CommandBarControlClass c in items)
					if (string.Equals(c.Caption.Replace("&", ""), Convert.ToString(Index).Replace("&", ""), StringComparison.OrdinalIgnoreCase)) return c;
				throw new COMException("Invalid index.", unchecked((int)0x80070057));
			}
		}

		/// <summary>Adds a control of the type (a button by default) before the 1-based position given, or at the end.</summary>
		public CommandBarControl Add(object Type = null, object Id = null, object Parameter = null, object Before = null, object Temporary = null)
		{
			// Edit, dropdown and combo-box types all become a CommandBarButtonClass here. Office
			// returns a CommandBarComboBox for those types.
			var type = Type is MsoControlType ? (MsoControlType)Type : Type is int ? (MsoControlType)(int)Type : MsoControlType.msoControlButton;
			int id = Id is int ? (int)Id : 1;
			CommandBarControlClass control = type == MsoControlType.msoControlPopup || type == MsoControlType.msoControlButtonPopup || type == MsoControlType.msoControlGraphicPopup
				? (CommandBarControlClass)new CommandBarPopupClass(bar, id, type)
				: new CommandBarButtonClass(bar, id, type);
			Insert(control, Before);
			return control;
		}

		internal void Insert(CommandBarControlClass control, object before)
		{
			control.SetParent(bar);
			if (before is int && (int)before >= 1 && (int)before <= items.Count)
				items.Insert((int)before - 1, control);
			else
				items.Add(control);
		}

		internal void Remove(CommandBarControlClass c) { items.Remove(c); }

		public IEnumerator GetEnumerator() { return items.ToArray().GetEnumerator(); }
	}

	public abstract class CommandBarControlClass : CommandBarControl
	{
		private CommandBarClass parent;

		protected CommandBarControlClass(CommandBarClass parent, int id, MsoControlType type)
		{
			this.parent = parent;
			Id = id;
			Type = type;
		}

		public int Id { get; private set; }
		public int Index { get { return parent.ControlList.All.IndexOf(this) + 1; } }
		public MsoControlType Type { get; private set; }
		public string Caption { get; set; } = "";
		public string Tag { get; set; } = "";
		public string TooltipText { get; set; } = "";
		public bool Visible { get; set; } = true;
		public bool Enabled { get; set; } = true;
		public bool BeginGroup { get; set; }
		public CommandBar Parent { get { return parent; } }
		/// <summary>host: what the host does itself when the control is used (a built-in command); null for none.</summary>
		public Action BuiltIn;

		internal void SetParent(CommandBarClass bar) { parent = bar; }

		internal bool Matches(object type, object id, object tag, object visible)
		{
			if (type is MsoControlType && (MsoControlType)type != Type) return false;
			if (id is int && (int)id != Id) return false;
			if (tag is string && (string)tag != Tag) return false;
			if (visible is bool && (bool)visible && !Visible) return false;
			return true;
		}

		/// <summary>Copies the control (its built-in command goes with it) to the bar, before the 1-based position given.</summary>
		public CommandBarControl Copy(object Bar = null, object Before = null)
		{
			var to = (CommandBarClass)(Bar ?? parent);
			CommandBarControlClass copy = Clone(to);
			copy.Caption = Caption; copy.Tag = Tag; copy.TooltipText = TooltipText;
			copy.Visible = Visible; copy.Enabled = Enabled; copy.BeginGroup = BeginGroup; copy.BuiltIn = BuiltIn;
			to.ControlList.Insert(copy, Before);
			return copy;
		}

		protected abstract CommandBarControlClass Clone(CommandBarClass to);

		public void Delete(object Temporary = null) { parent.ControlList.Remove(this); }

		public abstract void Execute();
	}

	public class CommandBarButtonClass : CommandBarControlClass, CommandBarButton
	{
		public CommandBarButtonClass(CommandBarClass parent, int id, MsoControlType type) : base(parent, id, type) { }

		public MsoButtonStyle Style { get; set; }
		public MsoButtonState State { get; set; }
		public stdole.IPictureDisp Picture { get; set; }
		public stdole.IPictureDisp Mask { get; set; }

		public event _CommandBarButtonEvents_ClickEventHandler Click;

		protected override CommandBarControlClass Clone(CommandBarClass to)
		{
			var b = new CommandBarButtonClass(to, Id, Type);
			b.Style = Style; b.State = State; b.Picture = Picture; b.Mask = Mask;
			return b;
		}

		/// <summary>A click: Click handlers run first and may cancel the built-in command.</summary>
		public override void Execute()
		{
			if (!Enabled) return;
			bool cancel = false;
			if (Click != null) Click(this, ref cancel);
			if (!cancel && BuiltIn != null) BuiltIn();
		}
	}

	public class CommandBarPopupClass : CommandBarControlClass, CommandBarPopup
	{
		private readonly CommandBarClass commandBar;

		public CommandBarPopupClass(CommandBarClass parent, int id, MsoControlType type) : base(parent, id, type)
		{
			commandBar = new CommandBarClass(null, "Popup " + id, MsoBarPosition.msoBarPopup, false, 0);
		}

		public CommandBar CommandBar { get { return commandBar; } }
		public CommandBarControls Controls { get { return commandBar.Controls; } }

		protected override CommandBarControlClass Clone(CommandBarClass to)
		{
			var p = new CommandBarPopupClass(to, Id, Type);
			foreach (CommandBarControlClass c in commandBar.ControlList.All) c.Copy(p.CommandBar, null);
			return p;
		}

		public override void Execute() { }
	}

	public class COMAddInsClass : COMAddIns
	{
		private readonly List<COMAddIn> items = new List<COMAddIn>();

		public int Count { get { return items.Count; } }

		public COMAddIn Item(ref object Index)
		{
			if (Index is int) return items[(int)Index - 1];
			foreach (COMAddIn a in items)
				if (string.Equals(a.ProgId, Convert.ToString(Index), StringComparison.OrdinalIgnoreCase)) return a;
			throw new COMException("Invalid index.", unchecked((int)0x80070057));
		}

		/// <summary>host: registers a loaded add-in.</summary>
		public COMAddInClass Add(string progId, string description, object obj)
		{
			var addIn = new COMAddInClass(progId, description, obj);
			items.Add(addIn);
			return addIn;
		}

		public IEnumerator GetEnumerator() { return items.ToArray().GetEnumerator(); }
	}

	public class COMAddInClass : COMAddIn
	{
		public COMAddInClass(string progId, string description, object obj)
		{
			ProgId = progId;
			Description = description;
			Object = obj;
			// The Guid is a fresh random value for each registration here. Office gives the
			// add-in's registered class id, which stays the same every time the add-in loads.
			Guid = "{" + System.Guid.NewGuid().ToString().ToUpperInvariant() + "}";
			Connect = true;
		}

		public string ProgId { get; private set; }
		public string Description { get; set; }
		public string Guid { get; private set; }
		/// <summary>
		/// Connect is a plain flag in this stub. Setting it to false unloads nothing, whereas
		/// Office disconnects the add-in when it is set to false.
		/// </summary>
		public bool Connect { get; set; }
		public object Object { get; set; }
	}
}
