/*
 * Chooses the protected-message controller by Outlook version. OL2007 gets the base
 * ProtectedMessageController, and every other version gets a TabBasedProtectedMessageController,
 * which also receives the safe-call helper.
 */
using System;
using NORSALIO.Common;
using NORSALIO.Outlook.Common;

namespace NORSALIO.Outlook.Main.Form
{
	public class ProtectedMessageCtlFactory
	{
		private IOutlookUtils utils;
		private IItemUtils itemUtils;
		private ISafeCall safe;
		
		public ProtectedMessageCtlFactory(IOutlookUtils utils, IItemUtils itemUtils, ISafeCall safe)
		{
			this.utils= utils;
			this.itemUtils= itemUtils;
			this.safe= safe;
		}
		
		public IProtectedMessageController Create()
		{
			if(utils.Version == OLVersion.OL2007)
			{
				return new ProtectedMessageController(itemUtils);
			}
			
			return new TabBasedProtectedMessageController(itemUtils, safe);
		}
	}
}
