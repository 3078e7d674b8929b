using System.Collections.Generic;
using System.Configuration;

namespace SDEF {
    /// <summary>
    /// The settings of an application: its groups of user settings by name, and those not
    /// offered in the settings editor. Applications override the ArchiMate exchange methods.
    /// </summary>
    public class BaseSettings {
        public Dictionary<string, ApplicationSettingsBase> SettingGroups { get; private set; } = new Dictionary<string, ApplicationSettingsBase>();
        public List<ApplicationSettingsBase> NotVisible { get; private set; } = new List<ApplicationSettingsBase>();

        public void InitializeSettings(Dictionary<string, ApplicationSettingsBase> groups, List<ApplicationSettingsBase> notVisible) {
            SettingGroups = groups;
            NotVisible = notVisible;
        }

        /// <summary>[0] the last ArchiMate exchange settings used (JSON), [1] the default; none stored here.</summary>
        public virtual string[] GetArchiExchange() {
            return new string[] { "", "" };
        }

        /// <summary>Stores the exchange settings as last used, and as default when saveAsDefault; nothing is stored here.</summary>
        public virtual void SaveArchiExchange(string lastUsed, bool saveAsDefault) {
        }
    }

    /// <summary>Imported with "using static" by the settings editor.</summary>
    public static class Sdef {
    }
}
