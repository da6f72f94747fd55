// Stand-in for the Outlook host (MSForms, the Microsoft Forms 2.0 controls of Outlook's custom
// forms): a form page, its controls collection and the controls the add-in reads, kept in memory.
using System;
using System.Collections;
using System.Collections.Generic;

namespace MSForms
{
	public interface IControl
	{
		string Name { get; set; }
		float Left { get; set; }
		float Top { get; set; }
		float Width { get; set; }
		float Height { get; set; }
		bool Visible { get; set; }
		bool Enabled { get; set; }
		int _GethWnd();
		void SetFocus();
	}

	public interface Controls : IEnumerable
	{
		int Count { get; }
		object Item(object varg);
		void Add(IControl control);
	}

	public interface UserForm
	{
		Controls Controls { get; }
		bool Enabled { get; set; }
		float InsideHeight { get; }
		float InsideWidth { get; }
	}

	/// <summary>A control on a form page: position, size and state in memory; its window handle is a number of its own.</summary>
	public class Control : IControl
	{
		private static int lastHandle = 0x1000;
		private readonly int handle = System.Threading.Interlocked.Increment(ref lastHandle);

		public string Name { get; set; }
		public float Left { get; set; }
		public float Top { get; set; }
		public float Width { get; set; }
		public float Height { get; set; }
		public bool Visible { get; set; } = true;
		public bool Enabled { get; set; } = true;
		public bool Focused { get; private set; }
		/// <summary>The item field the control is bound to (null: its value is its own).</summary>
		public Binding Field;

		public int _GethWnd() { return handle; }

		public void SetFocus() { Focused = true; }
	}

	/// <summary>A control's binding to a field of the item (Outlook binds form controls to item fields): the value is the field's.</summary>
	public class Binding
	{
		private readonly Func<object> read;
		private readonly Action<object> write;

		public Binding(Func<object> read, Action<object> write) { this.read = read; this.write = write; }

		public object Value { get { return read(); } set { write(value); } }
	}

	public class TextBox : Control
	{
		private string text = "";
		public string Text { get { return Field == null ? text : Convert.ToString(Field.Value); } set { if (Field == null) text = value; else Field.Value = value; } }
		public bool Locked { get; set; }
		public object Value { get { return Text; } set { Text = Convert.ToString(value); } }
	}

	public class Label : Control
	{
		public string Caption { get; set; } = "";
	}

	public class CheckBox : Control
	{
		private object value = false;
		public string Caption { get; set; } = "";
		public object Value { get { return Field == null ? value : Field.Value; } set { if (Field == null) this.value = value; else Field.Value = value; } }
	}

	public delegate void CommandButtonEvents_ClickEventHandler();

	/// <summary>A button; PerformClick raises Click as a user's click would.</summary>
	public class CommandButton : Control
	{
		public string Caption { get; set; } = "";

		public event CommandButtonEvents_ClickEventHandler Click;

		public void PerformClick()
		{
			if (Enabled && Click != null) Click();
		}
	}

	/// <summary>The controls of a page, looked up by name (case-insensitive, as in Outlook) or by 0-based index.</summary>
	public class ControlsClass : Controls
	{
		private readonly List<object> items = new List<object>();

		public int Count { get { return items.Count; } }

		public object Item(object varg)
		{
			if (varg is int)
				return Resolve(items[(int)varg]);
			foreach (object o in items)
				if (o is IControl && string.Equals(((IControl)o).Name, Convert.ToString(varg), StringComparison.OrdinalIgnoreCase))
					return Resolve(o);
			throw new System.Runtime.InteropServices.COMException("Could not find the specified object.", unchecked((int)0x80020009));
		}

		public void Add(IControl control) { items.Add(control); }

		/// <summary>Adds a control that is not an MSForms control (an ActiveX control on the page), in a site of the name given.</summary>
		public void AddObject(string name, object control)
		{
			items.Add(new Named(name, control));
		}

		/// <summary>Every control as an IControl; an ActiveX control comes as its site on the page (Item gives the control itself).</summary>
		public IEnumerator GetEnumerator()
		{
			return items.ToArray().GetEnumerator();
		}

		private class Named : Control
		{
			public readonly object Value;
			public Named(string name, object value) { Name = name; Value = value; }
		}

		private static object Resolve(object o) { return o is Named ? ((Named)o).Value : o; }
	}

	/// <summary>A form page (one tab of a custom form).</summary>
	public class UserFormClass : UserForm
	{
		private readonly ControlsClass controls = new ControlsClass();

		public UserFormClass(string name, float insideWidth, float insideHeight)
		{
			Name = name;
			InsideWidth = insideWidth;
			InsideHeight = insideHeight;
		}

		public string Name { get; private set; }
		public Controls Controls { get { return controls; } }
		public bool Enabled { get; set; } = true;
		public float InsideHeight { get; set; }
		public float InsideWidth { get; set; }
	}
}
