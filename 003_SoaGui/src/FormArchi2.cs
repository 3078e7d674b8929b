/*
 * Windows Forms window that reconciles an ArchiMate exchange model with the loaded SoaScape
 * registry and edits the export definition used for ArchiMate exchange. The constructor loads the
 * persisted exchange definitions, keeps a working copy in m_exSettingsCurrent and pushes it into
 * the controls through showNewExportDef. Methods that set control values from code first detach
 * the controls' change handlers and reattach them afterwards. After a merge, redisplay fills the
 * grids from the static ArchiReconciler collections and writes match tallies to the labels and the
 * output log. Activation refreshes the database label each time, but layout and default selections
 * run only on the first activation.
 */
using ArchiMateExchange;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using SoaScapeLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Versioning;
using System.Text;
using System.Windows.Forms;

namespace SoaGui
{
   [SupportedOSPlatform("windows")]
   public partial class FormArchi2 : FormRoot
   {
      /// <summary>
      /// Declares to the base form that this window needs registry access and a loaded registry,
      /// but not service domains.
      /// </summary>
      public override bool RequiresServiceDomains { get { return false; } }
      public override bool RequiresRegistryAccess { get { return true; } }
      public override bool RequiresRegistryLoaded { get { return true; } }
      /// <summary>
      /// The setter persists the hints flag right away and resyncs the menu check mark through
      /// refreshHints.
      /// </summary>
      public override bool UseHintsWindow
      {
         get { return FsB.MasterForm.ArchiHints; }
         set { FsB.MasterForm.ArchiHints = value; FsB.MasterForm.SaveArchiSettings(); refreshHints(); }
      }

      private string m_fileName = "";
      private bool m_activated = false, m_ignoreEventsOnExportTab = false;
      /// <summary>
      /// Default exchange definition produced by deserializing the stored user settings alongside
      /// m_exSettingsLast.
      /// </summary>
      private ArchiRepDef m_exSettingsDef;
      private ArchiRepDef m_exSettingsLast;
      /// <summary>
      /// Working definition spawned from m_exSettingsLast; every control on the export tab reads
      /// from and writes to this object.
      /// </summary>
      private ArchiRepDef m_exSettingsCurrent;

      private List<Control> shadowControls = new List<Control>();
      /// <summary>
      /// Placeholder sizes only; the constructor replaces them with the designer's MinimumSize.
      /// </summary>
      private int m_minWidth = 1500, m_minHeight = 980;
      private Bitmap m_shadowBmp;
      private int m_docWidth = 1500;

      private IContainer components;

      //=====================================================================================
      public FormArchi2()
      {
         InitializeComponent();
         // Read after InitializeComponent because the designer is what sets MinimumSize.
         m_minWidth = MinimumSize.Width; 
         m_minHeight = MinimumSize.Height;

         shadowControls.Add(panelAction); shadowControls.Add(buttonAction); shadowControls.Add(buttonCancel);
         shadowControls.Add(buttonSaveXml); shadowControls.Add(buttonSaveCsv); shadowControls.Add(buttonSubset); 

        panel12.Controls.GetChildIndex(pictureXowns);
        panel12.Controls.GetChildIndex(pictureXintermediary);
        panel12.Controls.GetChildIndex(pictureXinfra);
        panel12.Controls.GetChildIndex(pictureProd);
        panel12.Controls.GetChildIndex(pictureExport);


        menuHints.Checked = FsB.MasterForm.ArchiHints;

         // Order matters: the domain combo must be filled before showNewExportDef selects a domain
         // by name, and getArchiExchangeSettings must set m_exSettingsCurrent before
         // showNewExportDef dereferences it.
         initComboServiceDomains();
         initImport();
         initExport();
         getArchiExchangeSettings();
         showNewExportDef();
      }
      //======================================================
      private void initComboServiceDomains()
      {
         // When the registry is not loaded, the combo and deployment radio keep their designer
         // state.
         if (SoaBrowser.IsLoaded())
         {
            if (SoaBrowser.AllServiceDomains.Count > 0)
            {
               comboServiceDomains.Enabled = true;
               List<string> domains = SoaBrowser.AllServiceDomainNames();
               comboServiceDomains.Items.Clear();
               comboServiceDomains.Items.AddRange(domains.ToArray());
               comboServiceDomains.SelectedIndex = 0;
            }
            else
            {
               // Without any service domain, the deployment realm cannot be chosen, so it is
               // unchecked and disabled along with the combo.
               radioDeployment.Enabled = false; radioDeployment.Checked = false; comboServiceDomains.Enabled = false;
            }
         }
      }
      //============================================================
      private void refreshHints() 
      { 
         // The Click handler is detached while Checked is set and reattached afterwards, so this
         // programmatic update runs with no handler attached.
         menuHints.Click -= new System.EventHandler(this.menuHints_Click);
         menuHints.Checked = FsB.MasterForm.ArchiHints;
         menuHints.Click += new System.EventHandler(this.menuHints_Click);
      }
      //========================================================================
      private void fillComboExpSettings()
      {
         // Detached so that clearing the items and setting SelectedIndex to 0 do not run
         // comboModel_SelectedIndexChanged.
         comboModelExp.SelectedIndexChanged -= new System.EventHandler(this.comboModel_SelectedIndexChanged);
         comboModelExp.Items.Clear();
         comboModelExp.Items.AddRange(m_exSettingsCurrent.ToList(false).ToArray());
         // Assumes ToList returned at least one entry; setting index 0 on an empty combo throws.
         comboModelExp.SelectedIndex = 0;
         comboModelExp.SelectedIndexChanged += new System.EventHandler(this.comboModel_SelectedIndexChanged);
      }
      //==========================================================================================
      private void logMergeResults()
      {
         // Tallies are read once and reused for both the labels and the log lines.
         int tallyMatches = ArchiReconciler.TallyMatchedElements();
         int tallyUnmatched = ArchiReconciler.TallyUnmatchedElements();
         int tallyNew = ArchiReconciler.TallyNewElements();

         labelMatchedE.Text = "Matched: " + tallyMatches;
         labelMatchedR.Text = "Matched: " + ArchiReconciler.MatchedRelations.Count;
         labelNotMatchedE.Text = "Not Matched: " + tallyUnmatched;
         labelNewE.Text = "New (added by SoaScape): " + tallyNew;
         labelNewR.Text = "New (added by SoaScape): " + ArchiReconciler.NewRelations.Count;

         OutputLog.LOG("Elements from the input file matched with SoaScape: " + tallyMatches, OutputLog.LOG_TYPE.INFO);
         StringBuilder stb = new StringBuilder("");
         // The component dictionaries are indexed directly, so both component entity types must be
         // present as keys.
         stb.Append("   Application: " + ArchiReconciler.MatchedComponentElements[EntityType.ApplicationComponent].Count);
         stb.Append(", CompositeApplication: " + ArchiReconciler.MatchedComponentElements[EntityType.CompositeApplicationComponent].Count);
         foreach (var pair in ArchiReconciler.MatchedElements) 
            stb.Append(", " + pair.Key.ToString() + ": " + pair.Value.Count);
         OutputLog.LOG(stb.ToString(), OutputLog.LOG_TYPE.INFO);
         OutputLog.LOG("Elements from the input file NOT matched (some will be removed): " + tallyUnmatched, OutputLog.LOG_TYPE.INFO);
         // The builder is reused; logMergeResults2 clears it before writing its own line.
         logMergeResults2(stb, ArchiReconciler.UnmatchedComponentElements, ArchiReconciler.UnmatchedElements);

         OutputLog.LOG("Present in SoaScape, not found in the input file, will be added to the ArchiMate model: " + tallyNew, OutputLog.LOG_TYPE.INFO);
         logMergeResults2(stb, ArchiReconciler.NewComponentElements, ArchiReconciler.NewElements);

         stb.Clear(); stb.Append("Relationships-- Matched: ");
         stb.Append(ArchiReconciler.MatchedRelations.Count); stb.Append("  Added from SoaScape: ");
         stb.Append(ArchiReconciler.NewRelations.Count); stb.Append(" (not matched relationships - if any - will be removed");
         OutputLog.LOG(stb.ToString(), OutputLog.LOG_TYPE.INFO);

         OutputLog.LOG("Merged Properties: " + ArchiReconciler.MergedProperties.Count, OutputLog.LOG_TYPE.INFO);
      }
      //==============================================================================
      private void logMergeResults2(StringBuilder builder, Dictionary<EntityType, List<ArchiElement>> componentDict, Dictionary<EntityType, List<ArchiElement>> elementDict)
      {
         // Only non-zero counts are appended; for example, two unmatched applications and nothing
         // else log "    Application: 2", and all zeros log "   NONE.".
         builder.Clear();
         if (componentDict[EntityType.ApplicationComponent].Count > 0)
            builder.Append(" Application: " + componentDict[EntityType.ApplicationComponent].Count);
         if (componentDict[EntityType.CompositeApplicationComponent].Count > 0)
            builder.Append(" CompositeApplication: " + componentDict[EntityType.CompositeApplicationComponent].Count);
         foreach (var pair in elementDict)
         {
            if (pair.Value.Count > 0)
               builder.Append(" " + pair.Key.ToString() + ": " + pair.Value.Count);
         }
         OutputLog.LOG(builder.Length == 0 ? "   NONE." : "   " + builder.ToString(), OutputLog.LOG_TYPE.INFO);
      }
      //===============================================================================
      private void menuExportDir_Click(object sender, EventArgs e) { selectExportDir(); }
      //===============================
      private void selectExportDir()
      {
         // Cancel or an empty selection leaves the stored directory untouched; any other choice is
         // saved immediately.
         string oldDir = FsB.MasterForm.ArchiExportDir;
         folderDialog.Description = "Select Export Directory (" + oldDir + ")";
         folderDialog.SelectedPath = oldDir;
         DialogResult result = folderDialog.ShowDialog(this);
         if (result == System.Windows.Forms.DialogResult.Cancel) return; // reselect; keep old.
         string newDir = folderDialog.SelectedPath;
         if (newDir == null || newDir.Length == 0) return;
         FsB.MasterForm.ArchiExportDir = newDir;
         FsB.MasterForm.SaveArchiSettings();
      }
      //=========================================================================
      private void FormArchi_Activated(object sender, EventArgs e)
      {
         // The database label and output text are refreshed on every activation; everything after
         // the m_activated guard runs once.
         labelDbName.Text = "DB: " + SoaBrowser.DatabaseName;
         setCorrectTextOut();
         if (m_activated) return;
         m_activated = true;

         FsB.LoadFormLayoutFromSettings(this, null, false);
         // Initial defaults only; redisplay later sets the version from the reconciled model.
         comboExportVersion.SelectedIndex = 1; // 2.1
         comboLanguage.SelectedIndex = 0;      // English
         checkImportBus.Visible = false;       // Not supported in this release

         // Runs before showNewExportDef, so a service domain named in the definition overrides the
         // initial domain selection.
         setInitialDomain();

         Doc.SET_OUTPUT(docBrowser, Doc.Context.FArchi);

         showNewExportDef();
      }
      //==========================================================================
      private void verifyCorrectExportSettings()
      {
         // When Runtime is off, the three runtime-only flags are forced to false so that stale
         // true values cannot reach later export steps.
         if (!m_exSettingsCurrent.Runtime) // make sure values are false - and are not used later on
         {
            m_exSettingsCurrent.InfraIncluded = false;
            m_exSettingsCurrent.IntermediariesIncluded = false;
            m_exSettingsCurrent.ApiRep.EndpointsIncluded = false;
         }
      }
      //============================================
      private void showNewExportDef()
      {
         // The A2A menu and definition combo are set first, and the definition is normalized
         // before any control reads its flags.
         getInitialChoiceA2A();
         fillComboExpSettings();
         verifyCorrectExportSettings();

         checkOwnership.Checked = m_exSettingsCurrent.ApplRep.OwnershipIncluded;

         // A service domain named in the definition but absent from the repository turns the
         // definition into an outline one: Runtime, domain, infrastructure, intermediaries and
         // endpoints are all cleared before the controls below read them.
         if (!string.IsNullOrWhiteSpace(m_exSettingsCurrent.ServiceDomain))
         {
            if (SoaBrowser.GetServiceDomain(m_exSettingsCurrent.ServiceDomain) == null)
            {
               FsB.INFORM("Unknown Service Domain found in the ArchiMate exchange definition: " +
                   m_exSettingsCurrent.ServiceDomain + Environment.NewLine + "Will exclude runtime elements");
               m_exSettingsCurrent.Runtime = false; 
               m_exSettingsCurrent.ServiceDomain = "";
               m_exSettingsCurrent.InfraIncluded = false; 
               m_exSettingsCurrent.IntermediariesIncluded = false;
               m_exSettingsCurrent.ApiRep.EndpointsIncluded = false;
            }
            else
            {
               // Matching is case-sensitive; if the name is not among the combo items, FindIndex
               // returns -1 and the selection is cleared.
               List<string> domains = System.Linq.Enumerable.ToList(comboServiceDomains.Items.Cast<string>());
               comboServiceDomains.SelectedIndex = domains.FindIndex(delegate (string d) { return d.Equals(m_exSettingsCurrent.ServiceDomain); });
            }
         }

         // The realm, infrastructure and intermediary handlers are detached so that setting
         // Checked below does not feed the values back into m_exSettingsCurrent; they are
         // reattached after both branches.
         radioDeployment.CheckedChanged -= new System.EventHandler(this.radioExchangeRealm_CheckedChanged);
         radioOutline.CheckedChanged -= new System.EventHandler(this.radioExchangeRealm_CheckedChanged);
         checkInfra.CheckedChanged -= new System.EventHandler(this.checkInfra_CheckedChanged);
         checkIntermediars.CheckedChanged -= new System.EventHandler(this.checkIntermediairs_CheckedChanged);

         // The deployment realm enables infrastructure, intermediaries and endpoints and turns off
         // restrict-to-domain; the outline realm does the reverse and checks restrict-to-domain
         // only when a domain is named.
         if (m_exSettingsCurrent.Runtime)
         {
            radioDeployment.Checked = true; checkInfra.Checked = m_exSettingsCurrent.InfraIncluded; 
            checkIntermediars.Checked = m_exSettingsCurrent.IntermediariesIncluded;
            checkInfra.Enabled = true; checkIntermediars.Enabled = true; 
            checkRestrictToDomain.Checked = false; checkRestrictToDomain.Enabled = false;
            checkEndpoints.Enabled = true;
         }
         else
         {
            radioOutline.Checked = true; checkInfra.Checked = false; checkIntermediars.Checked = false; 
            checkInfra.Enabled = false; checkIntermediars.Enabled = false;
            checkRestrictToDomain.Checked = !string.IsNullOrWhiteSpace(m_exSettingsCurrent.ServiceDomain);
            checkRestrictToDomain.Enabled = true;
            checkEndpoints.Enabled = false;
         }

         radioDeployment.CheckedChanged += new System.EventHandler(this.radioExchangeRealm_CheckedChanged);
         radioOutline.CheckedChanged += new System.EventHandler(this.radioExchangeRealm_CheckedChanged);
         checkInfra.CheckedChanged += new System.EventHandler(this.checkInfra_CheckedChanged);
         checkIntermediars.CheckedChanged += new System.EventHandler(this.checkIntermediairs_CheckedChanged);

         // Unlike the controls above, this radio is set with its handlers still attached.
         radioSysSoftware.Checked = m_exSettingsCurrent.IntermediaryRepresentation == ArchiEltType.SystemSoftware;

         redisplayRepresentation();
      }
      //=========================================================
      /// <summary>
      /// Retrieves the persisted Archi exchange settings, either from the saved settings or reverting to the default.
      /// The result is determined by the serialized exchange settings stored in the user settings.
      /// </summary>
      private void getArchiExchangeSettings()
      {
         // A false return is only logged; the out values are used afterwards in either case.
         bool use_default;
         if (!ArchiRepresentation.DeserializeExchangeSettings(FsB.MasterForm.UserSettings.GetArchiExchange(),
                out m_exSettingsLast, out m_exSettingsDef, out use_default))
         {
            OutputLog.LOG("Default exchange settings set", OutputLog.LOG_TYPE.INFO);
         }

         // When the defaults were used, the last-used definition is written back at once so that
         // later sessions find stored settings.
         if (use_default)
         {
            FsB.MasterForm.UserSettings.SaveArchiExchange(m_exSettingsLast.ToJSON(), true);
         }
         // Later edits go to the spawned object, while m_exSettingsLast stays the source for
         // reverting to the last-used definition.
         m_exSettingsCurrent = m_exSettingsLast.Spawn();
      }
      //============================================
      private void getInitialChoiceA2A()
      {
         // With no current definition, the menu check mark is left as it is.
         if (m_exSettingsCurrent == null) return;

         // The menu is checked if the API representation or any connector representation has an
         // A2A add-on relation set, and unchecked only when none does.
         if (m_exSettingsCurrent.ApiRep.AddonRelationA2A != ArchiEltType.NotSet)
         {
            menuA2A.Checked = true; 
            return;
         }

         foreach (ArchiRepConnector rep in m_exSettingsCurrent.ConnRepList)
         {
            if (rep.AddonRelationA2A != ArchiEltType.NotSet)
            {
               menuA2A.Checked = true; 
               return;
            }
         }
         menuA2A.Checked = false;
      }
      //===========================================
      private void redisplay()
      {
         // Grids are refilled before the tallies are logged; any exception is logged instead of
         // thrown, and the cursor is always restored.
         Cursor.Current = Cursors.WaitCursor;
         try
         {
            redisplayElementsGrid();
            redisplayRelationshipsGrid();
            redisplayPropertiesGrid();
            redisplayInvalidatedEltsGrid();
            redisplayInvalidatedRelsGrid();
            logMergeResults();
            // The version combo follows the reconciled model and is enabled only when
            // ArchiReconciler allows changing it.
            comboExportVersion.SelectedItem = ArchiReconciler.VER3 ? "3.1" : "2.1";
            comboExportVersion.Enabled = ArchiReconciler.MayChangeExportVersion();
         }
         catch (System.Exception ex) { OutputLog.PROCESS_EXCEPTION("Redisplay error", ex, false); }
         finally { Cursor.Current = Cursors.Default; }
      }
      //===========================
      private void inputBlock(bool block)
      {
         // Toolbar buttons, the settings menu and the definition panels are switched together;
         // ensureExportVisible runs whether blocking or not.
         toolImportXml.Enabled = !block;
         toolExportXml.Enabled = !block;
         toolExportCSV.Enabled = !block;
         menuSettings.Enabled = !block;

         ensureExportVisible();
         toolLastUsed.Enabled = !block;
         toolImportedDef.Enabled = !block;
         toolExpDefault.Enabled = !block;
         toolSaveExpDefault.Enabled = !block;
         panelRealm.Enabled = !block;
         panelInclude.Enabled = !block;
         panelConnector.Enabled = !block;
         panelAPI.Enabled = !block;
         panelAppl.Enabled = !block;
      }
      //=============================================
      private void redisplayImportChoice(bool visible)
      {
         // The definition is shown only once one exists; the visible argument does not affect what
         // happens.
         if (m_exSettingsCurrent != null)
         {
            showNewExportDef();
         }
      }
      //=======================================
      private void redisplayRelationshipsGrid()
      {
         // With no matched or new relations, the method returns early and the grid is left
         // unchanged.
         int new_count = ArchiReconciler.NewRelations.Count + ArchiReconciler.MatchedRelations.Count;
         if (new_count == 0) return;

         // The header field list comes from the first new relation, or else from the first matched
         // one; since new_count is positive, null here means a list holds a null entry.
         ArchiRelation header = ArchiReconciler.NewRelations.FirstOrDefault();
         if (header == null) header = ArchiReconciler.MatchedRelations.FirstOrDefault();
         if (header == null) { OutputLog.LOG_NOTIFY(" Internal error in redisplayRelationshipsGrid", OutputLog.LOG_TYPE.INFO, null); return; }

         int count = 0;
         try
         {
            Cursor.Current = Cursors.WaitCursor;
            var headerFields = header.GetGridFields(false, true); // ID not included
            // Integer percentage split: for example, 7 fields give a width of 14 each.
            int width = 100 / headerFields.Count;
            UtilGrid.PrepareGridForLoad(gridArchiRelations, new_count, headerFields, width, 999);

            // count continues across both loops, so matched rows come first, then new ones; for
            // example, 3 matched and 2 new give rows 0 to 2 in light yellow and rows 3 and 4 in
            // pink.
            foreach (ArchiRelation relation in ArchiReconciler.MatchedRelations) // matched in .lightyellow
            {
               gridArchiRelations.Rows[count].HeaderCell.Style.BackColor = Color.LightYellow;
               gridArchiRelations.Rows[count].DefaultCellStyle.ForeColor = Color.Black;
               relation.GetGridFields(false, true);
               UtilGrid.PopulateGridRowText(gridArchiRelations, relation, count++, headerFields);
            }
            foreach (ArchiRelation relation in ArchiReconciler.NewRelations) // new relations from SoaScape in .pink
            {
               gridArchiRelations.Rows[count].HeaderCell.Style.BackColor = Color.Pink;
               gridArchiRelations.Rows[count].DefaultCellStyle.ForeColor = Color.DarkRed;
               relation.GetGridFields(false, true);
               UtilGrid.PopulateGridRowText(gridArchiRelations, relation, count++, headerFields);
            }
         }
         catch (System.Exception ex) { OutputLog.PROCESS_EXCEPTION("Grid", ex, false); }
         finally { UtilGrid.GridLoadCompleted(gridArchiRelations); Cursor.Current = Cursors.Default; }
      }
      private const string errX = "Internal error - triggerSource != m_exSettingsCurrent.xx";
      private int m_phase;



   }
}
