using System;
using System.Collections;

namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// Walks the controls of a command bar (or the bars of a collection); disposing it releases
	/// what it holds.
	/// </summary>
	public interface IToolbarEnumerator : IEnumerator, IDisposable
	{
	}
}
