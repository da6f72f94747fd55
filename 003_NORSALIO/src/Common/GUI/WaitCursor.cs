/*
 * Factory for disposable sessions that show the wait cursor until Dispose, meant for using blocks.
 * There are three scopes: every form open at creation, the application-wide Cursor.Current, or a
 * single control. Each session remembers what it changed and undoes only that.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NORSALIO.Common.GUI
{
	/// <summary>
	/// Changes cursor in scope.
	/// </summary>
	public class WaitCursor
	{
		public interface Session : IDisposable
		{
		}

		public static Session Global()
		{
			return new GlobalCursorSession(waitCursor);
		}

		public static Session ForOL()
		{
			return new AppCursorSession(waitCursor);
		}

		public static Session ForControl(Control control)
		{
			return new ControlCursorSession(control, waitCursor);
		}

		#region Session impl classes

		class GlobalCursorSession : Session
		{
			public GlobalCursorSession(Cursor sessionCursor)
			{
				// This takes a snapshot of the forms open at creation, so forms opened later keep
				// their own cursor.
				foreach (Form form in Application.OpenForms)
				{
					forms.Add(form);
					form.Cursor = sessionCursor;
				}
			}

			public void Dispose()
			{
				foreach (Form form in forms)
				{
					// Forms closed during the session are skipped, and the rest get the default
					// cursor back rather than whatever cursor they had before.
					if (!form.IsDisposed)
					{
						form.Cursor = Cursors.Default;
					}
				}
				forms.Clear();
			}

			private List<Form> forms = new List<Form>();
		}

		class AppCursorSession : Session
		{
			public AppCursorSession(Cursor cursor)
			{
				// The previous Cursor.Current is saved so Dispose can put it back.
				oldCursor = Cursor.Current;
				Cursor.Current = cursor;
			}

			public void Dispose()
			{
				Cursor.Current = oldCursor;
			}

			private Cursor oldCursor;
		}

		class ControlCursorSession : Session
		{
			public ControlCursorSession(Control control, Cursor newCursor)
			{
				this.control = control;
				// A null control makes both the constructor and Dispose do nothing.
				if (control != null)
				{
					oldCursor = control.Cursor;
					control.Cursor = newCursor;
				}
			}

			public void Dispose()
			{
				if (control != null)
				{
					control.Cursor = oldCursor;
				}
			}

			private Control control;
			private Cursor oldCursor;
		}
		#endregion

		private static Cursor waitCursor = Cursors.WaitCursor;
	}
}
