/*
 * Base control for an options page. Subclasses override DoLoadInfo and DoValidateAndSaveInfo, and
 * the public LoadInfo and ValidateAndSaveInfo check their arguments before calling them. Text
 * field handlers remember each field's last normalized value and raise OptionsChange only when
 * that value differs. LoadInfo sets a flag while it runs, so values put into the fields during
 * loading fire no event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;
using NORSALIO.WS;

namespace NORSALIO.Config.GUI
{
    public class BaseOptionsPage : UserControl, IOptionsPage
    {
        private int priority = 0;
        private OptionsPageKind kind = OptionsPageKind.UNDEFINED;
        private IOptionsChanges changes;
        private Action<IOptionsPage> optionsChange;
        /// <summary>
        /// Holds the last seen trimmed value for each field. A field's first change only records
        /// its value and fires nothing.
        /// </summary>
        private Dictionary<TextBox, String> fieldValues = new Dictionary<TextBox, string>();
        private bool initializing = false;

        public event Action<IOptionsPage> OptionsChange
        {
            add
            {
                optionsChange += value;
            }
            remove
            {
                optionsChange -= value;
            }
        }
        public BaseOptionsPage()
        {
        }
        /// <summary>
        /// Priority and kind cannot change after construction. The parameterless constructor leaves
        /// them as 0 and UNDEFINED.
        /// </summary>
        public BaseOptionsPage(int priority, OptionsPageKind kind)
        {
            this.priority = priority;
            this.kind = kind;
        }
        public int Priority
        {
            get
            {
                return priority;
            }
        }
        public OptionsPageKind Kind
        {
            get { return kind; }
        }

        public virtual TabPage Page
        {
            get
            {
                // Null by default; subclasses may override it to supply a tab.
                return null;
            }
        }
        public IOptionsChanges Changes
        {
            get
            {
                return changes;
            }
            set
            {
                changes = value;
            }
        }

        protected void FireOptionsChanged()
        {
            if (!initializing)
            {
                Fire.Event<IOptionsPage, BaseOptionsPage>(optionsChange, this);
            }
        }

        protected void HandleSimpleFieldChange(TextBox field)
        {
            HandleFieldChange(field, field.Text.Trim());
        }

        protected void HandleUrlFieldChange(TextBox field)
        {
            HandleFieldChange(field, WS.WsUrlUtils.TrimEndSlashes(field.Text.Trim()));
        }
        private void HandleFieldChange(TextBox field, String newValue)
        {
            Debug.Assert(field != null);


                // Example: if "a" is stored, a new "a" returns without storing, a new "b" fires
                // and then stores "b", and a field not yet seen is only stored.
                if (fieldValues.ContainsKey(field))
                {
                    if (fieldValues[field] != newValue)
                    {
                        FireOptionsChanged();
                    }
                    else
                    {
                        return;
                    }
                }

                fieldValues[field] = newValue;
        }

        public bool ValidateAndSaveInfo(ConfigInfo info, List<OptionsPageKind> dirtyPages, IList<Pair<Control, String>> errorList)
        {
            NORSALIOAssert.NotNull(info, "info");
            NORSALIOAssert.NotNull(info.Model, "info.Model");
            NORSALIOAssert.NotNull(errorList, "errorList");

            // The override's result is returned unchanged; dirtyPages is not checked here.
            return DoValidateAndSaveInfo(info, dirtyPages, errorList);
        }

        public void LoadInfo(ConfigInfo info)
        {
            NORSALIOAssert.NotNull(info, "info");
            NORSALIOAssert.NotNull(info.Model, "info.Model");
            // Loading also requires Cp, which ValidateAndSaveInfo does not check.
            NORSALIOAssert.NotNull(info.Cp, "info.Cp");

            try
            {
                // The flag is set inside try, so the finally clears it even if DoLoadInfo throws.
                initializing = true;
                DoLoadInfo(info);
            }
            finally
            {
                initializing = false;
            }
        }


        protected virtual void DoLoadInfo(ConfigInfo info)
        {
        }
        protected virtual bool DoValidateAndSaveInfo(ConfigInfo info, List<OptionsPageKind> dirtyPages, IList<Pair<Control, String>> errorList)
        {
            // The default accepts everything and adds no errors.
            return true;
        }

    }
}
