/*
 * Shows an error for an exception, naming the item either by a model entry or by a text
 * description.
 */
using System;
using NORSALIO.Browser.Model;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	public interface IMessageHelper
	{
		void ShowError(IModelEntry content, Exception e);

		void ShowError(string desc, Exception e);
	}
}
