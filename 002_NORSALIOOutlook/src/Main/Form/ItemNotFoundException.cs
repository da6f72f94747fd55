/*
 * An exception whose only member of its own is a parameterless constructor.
 */
#region

using System;

#endregion

namespace NORSALIO.Outlook.Main.Form
{
    public class ItemNotFoundException : Exception
    {
        #region Constructors

        public ItemNotFoundException() {}
    }

    #endregion
}
