/*
 * Turns model entries into attachments in input order: THRU files and folders become
 * RemoteAttachment, and FS files and folders become LocalAttachment.
 */
using System.Collections.Generic;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.FS;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common.Utils;

namespace NORSALIO.Common.Distribution
{
	public class AttachmentsCreator
	{
	    /// <summary>
	    /// Private constructor, so the class is used only through its static Create method.
	    /// </summary>
	    private AttachmentsCreator() {}

        public static List<IAttachment> Create(IList<IModelEntry> data)
		{
			List<IAttachment> attachments = new List<IAttachment>();

		    foreach (IModelEntry item in data)
		    {
                TypeSwitch.On(item)
                    .Case<THRUFile>(file => attachments.Add(new RemoteAttachment(file)))
                    .Case<THRUFolder>(folder => attachments.Add(new RemoteAttachment(folder)))
                    .Case<FSFile>(file => attachments.Add(new LocalAttachment(file)))
                    .Case<FSFolder>(folder => attachments.Add(new LocalAttachment(folder)));
		    }
		    
			return attachments;
		}
	}
}
