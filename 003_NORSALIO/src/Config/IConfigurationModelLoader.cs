using System;
using System.Collections;
using System.Reflection;
using NORSALIO.Common;

namespace NORSALIO.Config {
    public interface IConfigurationModelLoader {
        void LoadConfigurationModel(IWritableConfigurationModel model);
    }

    public interface IConfigurationModelWriter {
        void AttachToModel(IConfigurationModel model, IAppConfigStorage configStorage);

        void SaveConfigurationModel(IConfigurationModel model, IAppConfigStorage configStorage);
    }

    /// <summary>
    /// Saves or loads one property of the model with its storer.
    /// </summary>
    public delegate void SaveLoadDelegate(IPropertyStorer storer, PropertyInfo info, IConfigurationModel model, PropertyKey propertyKey, string targetRegKey);

    public interface IConfigurationModelUtil {
        void SaveLoadModel(IConfigurationModel model, SaveLoadDelegate saveLoadDelegate, IPropertyStorerRegistry storerRegistry, string targetKey);
    }

    /// <summary>
    /// Saves and loads the values of one type.
    /// </summary>
    public interface IPropertyStorer {
        void Save(object propertyValue, string registryKey, PropertyKey propertyKey);

        object Load(string registryPath, PropertyKey propertyKey);
    }

    public interface IPropertyStorerRegistry {
        IPropertyStorer GetStorer(Type type);
    }

    /// <summary>
    /// Property name → where it is stored (PropertyKey).
    /// </summary>
    public interface IPropertiesMap {
        IDictionary GetMap();
    }

    /// <summary>
    /// Told when this program wrote the model, to tell the other running programs.
    /// </summary>
    public interface IConfigSync {
        void NotifyConfigModelWritten();
    }

    /// <summary>
    /// Called (through remoting) when another program changed the model.
    /// </summary>
    public interface IConfigSyncListener {
        void OnConfigChanged();
    }

    public interface IConfigFileUpdater {
        void UpdateConfigFromFile();
    }

    /// <summary>
    /// Moves one setting between the config file and the settings storage.
    /// </summary>
    public interface IConfigUpdater {
        void Load(IIniFile file, IAppConfigStorage storage);

        void Save(IniFile file, IAppConfigStorage storage);
    }

    public interface IIniFile {
        string ReadValue(string section, string key);
    }
}
