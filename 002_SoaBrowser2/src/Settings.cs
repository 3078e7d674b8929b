/*
 * Declares typed settings groups over ApplicationSettingsBase, and each class keeps its values
 * apart from the others. Every property reads and writes the base indexer under its own name
 * through nameof, so a property's name is also the key its value is stored under. Setting a
 * property changes only the value in memory. It is written to the user's settings store only when
 * Save is called on that group's Default instance.
 */
using System.Collections.Specialized;
using System.Configuration;

// The four user-settings groups of SoaBrowser2 ("General", "Database", "ArchiMate", "Hidden").
// They are user-scoped because the program writes them at run time; FormSettings edits, exports
// and imports them through their public typed properties.
namespace SoaBrowser2.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Default is built once when the type initialises, so every caller shares one instance and
        /// sees the others' unsaved changes. Synchronized wraps that instance so that it can be
        /// used from more than one thread.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// When nothing is stored yet, the default string is converted to the property's type on
        /// first read, so "True" comes back as the bool true.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool OneProgramInstance
        {
            // The cast unboxes the stored value. Renaming this property changes its key, and any
            // value already stored under the old name is no longer read.
            get => (bool)this[nameof(OneProgramInstance)];
            set => this[nameof(OneProgramInstance)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool OpenDatabaseDialog
        {
            get => (bool)this[nameof(OpenDatabaseDialog)];
            set => this[nameof(OpenDatabaseDialog)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CheckPublishedDB
        {
            get => (bool)this[nameof(CheckPublishedDB)];
            set => this[nameof(CheckPublishedDB)] = value;
        }

        /// <summary>
        /// With an empty default, the getter returns an empty string rather than null until a value
        /// is set.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string PublishedDbUrl
        {
            get => (string)this[nameof(PublishedDbUrl)];
            set => this[nameof(PublishedDbUrl)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SoaScapeWebUrl
        {
            get => (string)this[nameof(SoaScapeWebUrl)];
            set => this[nameof(SoaScapeWebUrl)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string WorkDirectory
        {
            get => (string)this[nameof(WorkDirectory)];
            set => this[nameof(WorkDirectory)] = value;
        }

        // Off: this runtime sets no DPI mode, so the DPI choice in FormSettings stays hidden.
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool EnableDpiSettingsChange
        {
            get => (bool)this[nameof(EnableDpiSettingsChange)];
            set => this[nameof(EnableDpiSettingsChange)] = value;
        }
    }
}

namespace SoaBrowser2
{
    /// <summary>
    /// The values of a settings class are kept under a section named after the class's full type
    /// name. This class lives in a different namespace from Settings, and moving any group to
    /// another namespace changes where its values are looked for.
    /// </summary>
    internal sealed class DatabaseSettings : ApplicationSettingsBase
    {
        public static DatabaseSettings Default { get; } = (DatabaseSettings)Synchronized(new DatabaseSettings());

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastDatabase
        {
            get => (string)this[nameof(LastDatabase)];
            set => this[nameof(LastDatabase)] = value;
        }

        /// <summary>
        /// No DefaultSettingValue is given, so before any save this value comes only from what the
        /// settings store already holds.
        /// </summary>
        [UserScopedSetting]
        public StringCollection PreviousDatabases
        {
            get => (StringCollection)this[nameof(PreviousDatabases)];
            set => this[nameof(PreviousDatabases)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string DatabaseDirectory
        {
            get => (string)this[nameof(DatabaseDirectory)];
            set => this[nameof(DatabaseDirectory)] = value;
        }
    }

    /// <summary>
    /// The four Archi* values here are the ones a master form persists through its
    /// SaveArchiSettings.
    /// </summary>
    internal sealed class ArchiSettings : ApplicationSettingsBase
    {
        public static ArchiSettings Default { get; } = (ArchiSettings)Synchronized(new ArchiSettings());

        [UserScopedSetting, DefaultSettingValue("")]
        public string ArchiExportDir
        {
            get => (string)this[nameof(ArchiExportDir)];
            set => this[nameof(ArchiExportDir)] = value;
        }

        /// <summary>
        /// The prefix holds until the user changes it. An empty string is kept as set, not replaced
        /// by this default.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("SoaScape_")]
        public string ArchiCsvExportPrefix
        {
            get => (string)this[nameof(ArchiCsvExportPrefix)];
            set => this[nameof(ArchiCsvExportPrefix)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ArchiExchangeDomain
        {
            get => (string)this[nameof(ArchiExchangeDomain)];
            set => this[nameof(ArchiExchangeDomain)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ArchiHints
        {
            get => (bool)this[nameof(ArchiHints)];
            set => this[nameof(ArchiHints)] = value;
        }
    }

    internal sealed class HiddenSettings : ApplicationSettingsBase
    {
        public static HiddenSettings Default { get; } = (HiddenSettings)Synchronized(new HiddenSettings());

        /// <summary>
        /// Like the other collections in this group, it has no default value and depends only on
        /// the stored state.
        /// </summary>
        [UserScopedSetting]
        public StringCollection Authentications
        {
            get => (StringCollection)this[nameof(Authentications)];
            set => this[nameof(Authentications)] = value;
        }

        [UserScopedSetting]
        public StringCollection FormsLayout
        {
            get => (StringCollection)this[nameof(FormsLayout)];
            set => this[nameof(FormsLayout)] = value;
        }

        [UserScopedSetting]
        public StringCollection TreeDisplayChoices
        {
            get => (StringCollection)this[nameof(TreeDisplayChoices)];
            set => this[nameof(TreeDisplayChoices)] = value;
        }

        /// <summary>
        /// Off by default, so nothing is saved merely because the selection changes until the user
        /// turns this on.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SaveOnSelectionChange
        {
            get => (bool)this[nameof(SaveOnSelectionChange)];
            set => this[nameof(SaveOnSelectionChange)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastUsed
        {
            get => (string)this[nameof(LastUsed)];
            set => this[nameof(LastUsed)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ArchiLastExchange
        {
            get => (string)this[nameof(ArchiLastExchange)];
            set => this[nameof(ArchiLastExchange)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ArchiDefaultExchange
        {
            get => (string)this[nameof(ArchiDefaultExchange)];
            set => this[nameof(ArchiDefaultExchange)] = value;
        }

        // The number of a HighDpiMode value; 1 is SystemAware.
        [UserScopedSetting, DefaultSettingValue("1")]
        public int DpiMode
        {
            // The value comes back as an int, converted from "1" when nothing is stored. Callers
            // turn the number into a HighDpiMode themselves.
            get => (int)this[nameof(DpiMode)];
            set => this[nameof(DpiMode)] = value;
        }
    }
}
