/*
 * Visitor that decides whether a folder may be created and where. It visits the single selected
 * item, or the selection's parent when nothing is selected. Only folders reaching SetParent set
 * Target and check the CREATE permission.
 */
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Utils;
using NORSALIO.Common.Utils;
using NORSALIO.WS;

namespace NORSALIO.Browser.Operations.Create
{
public class CanCreateFolder : IModelEntryVisitor
{
	private THRUFolder target = null;
	private bool canCreate = false;

	public CanCreateFolder(Selection selection)
	{
		// A selection of two or more items visits nothing, leaving Target null and Yes false.
		if (selection.SelectedItems.Count == 1)
		{
			selection.SelectedItems[0].Accept(this);
		}
		else if (selection.SelectedItems.Count == 0 && selection.Parent != null)
		{
			selection.Parent.Accept(this);
		}
	}

	public CanCreateFolder(IFolder folder)
	{
		folder.Accept(this);
	}

	public THRUFolder Target
	{
		get { return target; }
	}

	/// <summary>
	/// Target is set even when the permission check fails, so Target may be non-null while Yes is
	/// false.
	/// </summary>
	private void SetParent(THRUFolder folder)
	{
		target = folder;
		canCreate = PermissionUtil.HasPermission(target, NORSALIOPermissions.CREATE);
	}

	public bool Yes
	{
		get { return canCreate; }
	}

	public void Visit(IFile file)
	{
		// cannot create folder in a respective file folder
	}

	public void Visit(IFolder folder)	
	{
		folder.Accept(Do.WithTHRUFolder(SetParent));
	}

}
}
