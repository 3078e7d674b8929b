using System.Collections.Specialized;
using System.Configuration;
using System.Runtime.Versioning;
using SDEF;
using SoaScapeLib;

namespace SoaGui
{
    /// <summary>
    /// Base of the program's main form (FsB.MasterForm). It owns the user settings, the work
    /// directory, the stored window layouts and the image list shared by all entity trees.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public abstract class FormMaster : FormRoot
    {
        private ImageList m_treeImageList;

        public abstract BaseSettings UserSettings { get; }

        public virtual string ArchiExportDir { get; set; }
        public virtual string ArchiCsvExportPrefix { get; set; }
        public virtual string ArchiExchangeDomain { get; set; }
        public virtual bool ArchiHints { get; set; }

        /// <summary>
        /// Persists the four Archi* settings; the program's settings class does the storing.
        /// </summary>
        public abstract void SaveArchiSettings();

        public virtual bool IsNetworkDeployed() => false;

        public abstract string GetWorkDirectory();
        protected abstract void SetWorkDirectory(string path);

        public abstract StringCollection GetAllFormsLayouts();
        public abstract void SaveAllFormsLayouts(StringCollection layouts);

        /// <summary>
        /// No API registry is reached by this program, so it is never enumerated or loaded.
        /// </summary>
        public virtual bool IsRegistryEnumerated() => false;
        public virtual bool IsRegistryLoaded() => false;

        /// <summary>
        /// The master form itself shows the portfolio tree, so it is brought forward and returned;
        /// nameOrError is its caption.
        /// </summary>
        public virtual FormRoot EnforceFormWithPortfolio(out string nameOrError)
        {
            nameOrError = Text;
            Show();
            Activate();
            return this;
        }

        /// <summary>
        /// Instance twin of the static GetTreeDisplayChoices that the concrete master type declares.
        /// </summary>
        public StringCollection GetTreeDisplayChoices2()
        {
            return GetType().GetMethod("GetTreeDisplayChoices").Invoke(null, null) as StringCollection;
        }

        /// <summary>
        /// Applies the published-database address of the user settings to DbComparator, after the
        /// settings were edited. Every caller passes false for checkNow, and nothing else is done
        /// for it here.
        /// </summary>
        public virtual void SetDbPublishingFromSettings(bool checkNow)
        {
            foreach (ApplicationSettingsBase group in UserSettings.SettingGroups.Values)
            {
                if (group.Properties["PublishedDbUrl"] != null)
                {
                    DbComparator.SetPublishedDbUrl((string)group["PublishedDbUrl"]);
                }
            }
        }

        /// <summary>
        /// Selects the domain in the master's tool-strip combo named "comboServiceDomains"; the
        /// combo's own change handler redisplays the domain.
        /// </summary>
        public override void ForceDomainToShow(ServiceDomainEntity dom)
        {
            if (dom == null)
                return;
            foreach (ToolStrip strip in toolStrips(Controls))
            {
                if (strip.Items.Find("comboServiceDomains", true).FirstOrDefault() is ToolStripComboBox combo)
                {
                    combo.SelectedItem = dom.Name;
                    return;
                }
            }
        }

        private static IEnumerable<ToolStrip> toolStrips(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if (c is ToolStrip strip)
                    yield return strip;
                foreach (ToolStrip inner in toolStrips(c.Controls))
                    yield return inner;
            }
        }

        public ImageList TreeImageListOne()
        {
            if (m_treeImageList == null)
                InitializeImageIndices();
            return m_treeImageList;
        }

        /// <summary>
        /// Builds the image list shared by the entity trees: the entities' keys in the order of
        /// Entity.ImageKeys, so that an entity's ImageIndex points at its image, then the keys that
        /// only the trees name. The images are blank placeholders.
        /// </summary>
        protected void InitializeImageIndices()
        {
            m_treeImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            foreach (string key in Entity.ImageKeys.Concat(["wl", "deleted_app", "appl_frame"]))
            {
                m_treeImageList.Images.Add(key, new Bitmap(16, 16));
            }
        }
    }
}
