/*
 * Carries one portion of a folder's loaded content together with its parent folder.
 * IsFirstDataPortion tells FSObjectsLoader when to switch the current folder and fire
 * FirstDataLoaded.
 */
using System.Collections.Generic;
namespace NORSALIO.Browser.Model.FS
{
	public class LoadFolderEventArgs {
		
		private List<IModelEntry> content;
		bool isFirstDataPortion;
		IFolder parent;
		
		public LoadFolderEventArgs(List<IModelEntry> content, bool isFirstDataPortion, IFolder parent)
		{
			this.content = content;
			this.isFirstDataPortion = isFirstDataPortion;
			this.parent = parent;
		}
		
		public List<IModelEntry> Content {
			get { return content; }
		}

		public bool IsFirstDataPortion {
			get { return isFirstDataPortion; }
		}


		public IFolder Parent {
			get { return parent; }
		}

	}
}
