/*
 * Saves a WinForms ListView View as one of four numeric codes written as text, and maps a stored
 * code back to a View on load. Save and Load both build the storage key from the path and the
 * PropertyKey subkey, and store under the key's value name. Load answers null for anything it
 * cannot map: a missing value, non-numeric text, an out-of-range number or an unknown code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Common;
using log4net;

namespace NORSALIO.Config
{
    public class ListViewViewPropertyStorer : IPropertyStorer
    {
        /// <summary>
        /// These codes are what is actually stored, apart from the View enum's own numeric values,
        /// so changing them would make settings saved earlier load as other views or as null.
        /// </summary>
        public const int VIEW_SMALLICON = 1;
        public const int VIEW_LARGEICON = 4;
        public const int VIEW_LIST = 2;
        public const int VIEW_DETAILS = 3;

        private IAppConfigStorage storage;
	    private static readonly ILog log = LogManager.GetLogger(typeof(ListViewViewPropertyStorer));

        public ListViewViewPropertyStorer(IAppConfigStorage storage)
        {
            this.storage = storage;
        }

		#region IPropertyStorer Members

		public void Save(object propertyValue, string registryPath, PropertyKey propertyKey)
		{
			StorersAssert.AssertSaveParams(propertyValue, registryPath, propertyKey);
			System.Diagnostics.Debug.Assert(propertyValue is System.Windows.Forms.View);

            // Getting value that will be saved in the storage
		    View view = (View) propertyValue;
		    int savedValue;
		    // Views other than List, Details and SmallIcon fall into the last branch, so they are
		    // saved as VIEW_LARGEICON and load back as LargeIcon.
		    if (view == View.List) 
                savedValue = VIEW_LIST;
		    else if (view == View.Details) 
                savedValue = VIEW_DETAILS;
		    else if (view == View.SmallIcon) 
                savedValue = VIEW_SMALLICON;
            else 
                savedValue = VIEW_LARGEICON;
		  
            string fullKey = StorersUtil.ConstructFullKey(registryPath, propertyKey);
            storage.SetParam(new AppParam(fullKey, propertyKey.valueName), Convert.ToString(savedValue));
		}

		public object Load(string registryPath, PropertyKey propertyKey)
		{
			StorersAssert.AssertLoadParams(registryPath, propertyKey);

            string fullKey = StorersUtil.ConstructFullKey(registryPath, propertyKey);
			// A null here means the value is absent or the storage threw; callers get null and
			// keep their own default.
			object loadedView = StorersUtil.GetValueFromStorage(storage, fullKey, propertyKey);
            if (loadedView == null) return null;

		    int viewNumber;
		    try
		    {
		        // For example, stored "3" converts to 3, and the chain below maps it to
		        // View.Details.
		        viewNumber = Convert.ToInt32(loadedView);
		    } 
		    catch(FormatException e)
		    {
		        log.Debug("Registry contains not a number.", e);
                return null;
            }
            catch (OverflowException e)
            {
                log.Debug("Registry contains too big number.", e);
                return null;
            }
            // A number outside the four codes, such as 5, returns null, the same result as a
            // missing value.
            if (viewNumber == VIEW_SMALLICON)
                return View.SmallIcon;
            else if (viewNumber == VIEW_LARGEICON)
                return View.LargeIcon;
            else if (viewNumber == VIEW_LIST)
                return View.List;
            else if (viewNumber == VIEW_DETAILS)
                return View.Details;
            else
                return null;
        }
        #endregion
    }
}
