/*
 * Moves one setting from an INI file into the application config storage. Load reads the value by
 * section and name, and treats a ReadException or an empty value as absent, leaving storage
 * unchanged. A present value goes through the ValidateIniParam hook; if that hook throws, the save
 * is abandoned. Otherwise SaveToStorage writes the value under the registry root and key.
 * Subclasses override the virtual hooks; the storage read and validate hooks are not called from
 * Load.
 */
using System;

using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Config
{
    internal class ConfigParameter : IConfigParameter
    {
        private string _name;
        private string _registryRoot;
        private string _registryKey;
        private string _iniSection;
        private string _defaultValue;
        
        public string Name
        {
            get { return _name; }
        }

        public string RegistryRoot
        {
            get { return _registryRoot; }
        }

        public string RegistryKey
        {
            get { return _registryKey; }
        }

        public string IniSection
        {
            get { return _iniSection; }
        }

        public string DefaultValue
        {
            get { return _defaultValue; }
        }

        protected string LoadIniParam(IIniFile file)
        {
            string val = null;

            try
            {
                // ReadException is swallowed on purpose, so an unreadable entry counts as missing
                // rather than failing the load.
                val = file.ReadValue(_iniSection, _name);
            }
            catch (ReadException)
            {
            }

            // An empty string is turned into null, so a blank INI entry never overwrites the
            // stored value.
            return Is.NullOrEmpty(val) ? null : val;
        }

        protected virtual string ValidateIniParam(string value)
        {
            return value;
        }

        protected virtual void SaveToStorage(IAppConfigStorage storage, string value)
        {
            // The parameter's root and key together form the storage address.
            storage.SetParam(new AppParam(_registryRoot, _registryKey), value);
        }

        protected virtual string LoadStorageParam(IAppConfigStorage storage)
        {
            // _defaultValue is passed to GetParam along with the address.
            return storage.GetParam(new AppParam(_registryRoot, _registryKey), _defaultValue);
        }

        protected virtual string ValidateStorageParam(string value)
        {
            return value;
        }

        /// <summary>
        /// The arguments are stored as given, with no checks.
        /// </summary>
        public ConfigParameter(string name, string defaultValue, string registryRoot, string registryKey, string iniSection)
        {
            _name = name;
            _defaultValue = defaultValue;
            _registryRoot = registryRoot;
            _registryKey = registryKey;
            _iniSection = iniSection;
        }

        #region IConfigParameter Members

        public void Load(IIniFile file, IAppConfigStorage storage)
        {
            string iniParam = LoadIniParam(file);

            if (iniParam == null)
                return; // Если в INI файле нет значения, то ничего не делаем

            try
            {
                // An override may return a changed value, and that changed value is the one saved;
                // any exception it throws stops the save.
                iniParam = ValidateIniParam(iniParam);
            }
            catch (Exception)
            {
                // Значение из INI файла изменять запрещено, просто прерываем процедуру сохранения
                return;
            }

            SaveToStorage(storage, iniParam);
        }

        #endregion
    }
}
