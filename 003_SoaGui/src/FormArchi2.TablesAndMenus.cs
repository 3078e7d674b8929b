/*
 * Fills the Archi exchange grids from ArchiReconciler's collections, keeps the export tab's
 * controls and settings in step with the chosen realm, and runs the XML and CSV exports. Each grid
 * loader takes one sample item to fix the columns, sizes the grid from a tally, writes rows by
 * index, and calls GridLoadCompleted and restores the cursor in a finally block. An export runs
 * checkCanExport first, which copies the GUI choices into m_exSettingsCurrent and verifies them,
 * then calls ArchiReconciler to write the file. Code that sets export-tab controls raises
 * m_ignoreEventsOnExportTab and lowers it again in finally.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.Encodings.Web;
using System.Text.Json;
using SoaScapeLib;
using static SoaScapeLib.SoaBrowser;
using static SoaScapeLib.OutputLog;
using System.Windows.Forms.VisualStyles;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using static ArchiMateExchange.ArchiRepresentation;
using System.Runtime.Versioning;
using System.Text.Json.Nodes;
using ArchiMateExchange;


namespace SoaGui
{
    using Label = System.Windows.Forms.Label;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Drawing.Imaging;
    using SoaScapeLib;

    // Alteration to the following main form scripts must also
    // be made in (Archi1, Archi2)

    public partial class FormArchi2 : FormRoot
    {
        // -------------------------------------------------------------------
      #region General display of Archimate import/export tables
      // -------------------------------------------------------------------

        // It is only possible to show the first recommendation
        // for each new relation, so a new correct
        // SoaScape relation may not be shown.
        // Hence the special Export mode which ignores
        // redundancies.

        private void redisplayInvalidatedRelsGrid()
        {
            // With no invalidated relations the method returns before PrepareGridForLoad, so the
            // grid keeps whatever it showed before.
            int n = ArchiReconciler.InvalidatedRelations.Count;
            if (n == 0)
            {
                return;
            }
            // The first relation's grid fields set the columns used for every row, so every
            // relation is written under that one layout.
            ArchiRelation sampleRelation =
                           ArchiReconciler.InvalidatedRelations.FirstOrDefault();
            int row = 0; // row index in the grid
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                List<GridEntry> fields = sampleRelation.GetGridFields(false, true);
                // Integer percentage split across the columns: 6 fields give 100 / 6 = 16 each,
                // and the remaining 4 percent is not handed out.
                int width = 100 / fields.Count;   // column width
                // The grid is sized to n rows up front, and the loop then writes to Rows[row] by
                // index, so the number of relations iterated must not exceed n.
                UtilGrid.PrepareGridForLoad(gridInvalidatedRels, n, fields, width);

                // Load the grid:

                foreach (ArchiRelation aRel in ArchiReconciler.InvalidatedRelations)
                {
                    gridInvalidatedRels.Rows[row].HeaderCell.Style.BackColor = Color.LightYellow;
                    gridInvalidatedRels.Rows[row].DefaultCellStyle.ForeColor = Color.Black;

                    // Each relation's own fields are computed before its row is written, but the
                    // column list passed on is still the sample's.
                    aRel.GetGridFields(false, true);
                    UtilGrid.PopulateGridRowText(gridInvalidatedRels, aRel, row++, fields);
                }

                // A return inside try still runs the finally block, so the grid is marked complete
                // and the cursor reset on success as well as after an exception.
                return;

            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, which can leave the grid partly
                // filled.
                OutputLog.PROCESS_EXCEPTION("Grid", ex);
            }
            finally
            {
                UtilGrid.GridLoadCompleted(gridInvalidatedRels);
                Cursor.Current = Cursors.Default;
            }
        }

        private void redisplayElementsGrid()
        {
            // The row count is the sum of three tallies, and it has to match the rows written by
            // the three eltsToGrid calls below.
            int n = ArchiReconciler.TallyMatchedElements() + ArchiReconciler.TallyUnmatchedElements() + ArchiReconciler.TallyNewElements();
            if (n == 0)
            {
                return;
            }
            Dictionary<EntityType, List<ArchiElement>> matchedCompt = ArchiReconciler.MatchedComponentElements;
            Dictionary<EntityType, List<ArchiElement>> matchedOthers = ArchiReconciler.MatchedElements;
            Dictionary<EntityType, List<ArchiElement>> unmatchedCompt = ArchiReconciler.UnmatchedComponentElements;
            Dictionary<EntityType, List<ArchiElement>> unmatchedOthers = ArchiReconciler.UnmatchedElements;
            Dictionary<EntityType, List<ArchiElement>> newCompt = ArchiReconciler.NewComponentElements;
            Dictionary<EntityType, List<ArchiElement>> newOther = ArchiReconciler.NewElements;
            ArchiElement sample;
            // The sample comes from the first non-empty group in the order matched, unmatched,
            // new. Reaching this branch means the tallies counted elements that none of the
            // dictionaries hold.
            if (!getAnyElement(matchedCompt, matchedOthers, out sample) && !getAnyElement(unmatchedCompt, unmatchedOthers, out sample) && !getAnyElement(newCompt, newOther, out sample))
            {
                OutputLog.LOG_NOTIFY("Internal error in redisplayElementsGrid", LOG_TYPE.INTERNAL_ERROR);
                return;
            }

            int row = 0; // row index in the grid
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                List<GridEntry> fields = sample.GetGridFields(false, true);
                int width = 100 / fields.Count;   // column width
                UtilGrid.PrepareGridForLoad(gridArchiElements, n, fields, width);

                // row is passed through the three calls, each of which returns the next free
                // index: with 3 matched and 2 unmatched elements, matched fill rows 0-2, unmatched
                // 3-4 and new elements start at 5.
                row = eltsToGrid(gridArchiElements, fields, matchedCompt, matchedOthers, row, Color.LightYellow, Color.Black);
                // Unmatched rows get gray headers and dark blue text, and new rows pink and dark
                // red, so the three groups can be told apart in one grid.
                row = eltsToGrid(gridArchiElements, fields, unmatchedCompt, unmatchedOthers, row, Color.Gray, Color.DarkBlue);
                row = eltsToGrid(gridArchiElements, fields, newCompt, newOther, row, Color.Pink, Color.DarkRed);
                return;

            }
            catch (Exception ex)
            {
                OutputLog.PROCESS_EXCEPTION("Grid", ex);
            }
            finally
            {
                UtilGrid.GridLoadCompleted(gridArchiElements);
                Cursor.Current = Cursors.Default;
            }

        }

        private void redisplayInvalidatedEltsGrid()
        {
           Dictionary<EntityType, List<ArchiElement>> invComponents = ArchiReconciler.InvalidatedComponentElements;
            Dictionary<EntityType, List<ArchiElement>> invOthers = ArchiReconciler.InvalidatedElements ;
            ArchiElement sample;
            // Returns without touching the grid when neither dictionary holds an element.
            if (!getAnyElement(invComponents, invOthers, out sample)) return;

            // The grid size comes from the tally, while the rows come from the two dictionaries,
            // so the two must agree.
            int n = ArchiReconciler.TallyInvalidatedElements();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                List<GridEntry> fields = sample.GetGridFields(false, true);
                int width = 100 / fields.Count;   // column width
                UtilGrid.PrepareGridForLoad(gridInvalidatedElts, n, fields, width);

                int row = 0; // row index in the grid
                // Only one group is written here, so the returned row index is not used further.
                row = eltsToGrid(gridInvalidatedElts, fields, invComponents, invOthers, row, Color.LightYellow, Color.Black);
                return ;

            }
            catch (Exception ex)
            {
                OutputLog.PROCESS_EXCEPTION("Grid", ex);
            }
            finally
            {
                UtilGrid.GridLoadCompleted(gridInvalidatedElts);
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Searches the component dictionary before the other one, and returns the first element of
        /// the first non-empty list in the dictionary's enumeration order. When nothing is found,
        /// firstFound is null and the result is false.
        /// </summary>
        bool getAnyElement(Dictionary<EntityType, List<ArchiElement>> componentElts,  Dictionary<EntityType, List<ArchiElement>> otherElts , out ArchiElement firstFound)
        {
            foreach (KeyValuePair<EntityType,List<ArchiElement>>  kv in componentElts)
            { if (kv.Value.Count > 0) { firstFound = kv.Value.First(); return true; } }
            foreach (KeyValuePair<EntityType, List<ArchiElement>> kv in otherElts)
            { if (kv.Value.Count > 0) { firstFound = kv.Value.First(); return true; } }
            firstFound = null;
            return false;
        }

        int eltsToGrid(DataGridView grid, List<GridEntry> fields, Dictionary<EntityType, List<ArchiElement>> componentElts, Dictionary<EntityType, List<ArchiElement>> otherElts, int rowIndex, Color rowHeaderColor, Color textColor)
        {
            int row = rowIndex;
            // The component dictionary is indexed directly by APPLICATION_COMPONENT and
            // BUSINESS_UNIT. A missing key throws KeyNotFoundException, and an element that is not
            // an ArchiApplication throws InvalidCastException on the typed foreach; the calling
            // loaders catch and log both.
            foreach (ArchiApplication compt in componentElts[EntityType.APPLICATION_COMPONENT])
            {
                grid.Rows[row].HeaderCell.Style.BackColor = rowHeaderColor;
                grid.Rows[row].DefaultCellStyle.ForeColor = textColor;
                compt.GetGridFields(false, true);
                UtilGrid.PopulateGridRowText(grid, compt, row++, fields);
            }

            // Business units come after application components, and each element is cast to
            // ArchiComposite. Other keys in the component dictionary are not written.
            foreach (ArchiComposite compt in componentElts[EntityType.BUSINESS_UNIT])
            {
                grid.Rows[row].HeaderCell.Style.BackColor = rowHeaderColor;
                grid.Rows[row].DefaultCellStyle.ForeColor = textColor;
                compt.GetGridFields(false, true);
                UtilGrid.PopulateGridRowText(grid, compt, row++, fields);
            }

            // Every key of the other dictionary is written, in its enumeration order, after the
            // components.
            foreach(KeyValuePair<EntityType, List<ArchiElement>> otherPair in otherElts)
            {
                foreach(ArchiElement other in otherPair.Value)
                {
                    grid.Rows[row].HeaderCell.Style.BackColor = rowHeaderColor;
                    grid.Rows[row].DefaultCellStyle.ForeColor = textColor;
                    other.GetGridFields(false, true);
                    UtilGrid.PopulateGridRowText(grid, other, row++, fields);
                }
            }
            // Returns the index just past the last row written, so the next group continues from
            // there.
            return row;
        }

        private void redisplayPropertiesGrid()
        {   
            // Row order follows the enumeration order of MergedProperties' values.
            List<ArchiProperty> archiProperties = ArchiReconciler.MergedProperties.Values.ToList();

            if (archiProperties.Count == 0)
            { return; }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The first property's fields set the columns, and this call has already computed
                // that property's fields, so the loop below starts at 1.
                List<GridEntry> fields = archiProperties[0].GetGridFields(false, true);
                int width = 100 / fields.Count;   // column width
                UtilGrid.PrepareGridForLoad(gridArchiProps, archiProperties.Count, fields, width);

                // Load the grid:

                // prepend visually to put first
                UtilGrid.PopulateGridRowText(gridArchiProps, archiProperties[0], 0, fields);

                // Row 0 was written from archiProperties[0] above, so each later property i goes
                // to row i.
                for (int i = 1; i < archiProperties.Count; i++)
                {
                    archiProperties[i].GetGridFields(false, true);
                    UtilGrid.PopulateGridRowText(gridArchiProps, archiProperties[i],i, fields);
                }
                return;

            }
            catch (Exception ex)
            {
                OutputLog.PROCESS_EXCEPTION("Grid", ex);
            }
            finally
            {
                UtilGrid.GridLoadCompleted(gridArchiProps);
                Cursor.Current = Cursors.Default;
            }

        }

    

        /// <summary>
        /// The button initialize:  Empty the forms for both import and export.
        /// </summary>
        private void initialize_Click(object sender, EventArgs e)
        {
            // The dashboard is collapsed first, so reinitialize sees Panel1Collapsed set and skips
            // showPhase.
            splitDashboardCollapsed(true);
            reinitialize();
        }

        /// <summary>
        /// Whether to currently display additional input data or output
        /// in the lower panel of the splitter
        /// </summary>
        private void splitDashboardCollapsed(bool collapsed) 
        {
            // The form's minimum height grows with the visible top panel: with m_minHeight 400 and
            // a 200-pixel panel, the minimum becomes 400 + 200 + 8 = 608.
            splitDashbord.Panel1Collapsed = collapsed;
            MinimumSize =
                splitDashbord.Panel1Collapsed ? new Size(m_minWidth, m_minHeight) 
              : new Size(m_minWidth, m_minHeight + splitDashbord.Panel1.Height + 8);
        }

        /// <summary>
        /// After initial load, each tab will call this to cleanly restore the display to
        /// its initial state.  Initially, the last settings used.
        /// </summary>
        private bool reinitialize()
        {
            // Switches to the export tab if needed. The result is ignored here, so reinitialize
            // returns true in every case that does not throw.
            ensureExportVisible();
            FsB.CloseHintsIfActive(this);

            textOutput.Text = "";
            LOG("Imported data, if any, discarded", LOG_TYPE.STATUS);

            // The phase counter restarts at 0 and is only shown while the dashboard is expanded.
            m_phase = 0;
            if (!splitDashbord.Panel1Collapsed) 
            { showPhase(); }

            inputBlock(false);

            initImport();
            // The Archi model is rebuilt from SoaScape with the selected Archi version and the
            // current export settings before the grids are redisplayed.
            ArchiReconciler.BuildCleanArchiFromSoaScape(getArchiVersion(), m_exSettingsCurrent);
            redisplay();
            

            return true;
        }

        /// <summary>
        /// Returns false when it had to switch tabs and true when the export tab was already
        /// showing. checkCanExport treats false as a stop, so a first click from another tab only
        /// switches tabs.
        /// </summary>
        private bool ensureExportVisible()
        {
            if (tabControl1.SelectedTab != tabExport)
            {
                tabControl1.SelectedTab = tabExport;
                return false;
            }
            return true;
        }


        /// <summary>
        /// Executed every time the form opens.
        /// </summary>
        private void FormArchi_Load(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabExport;
            splitDashboardCollapsed(true);
            FsB.SetBrowserEnvironment(docBrowser);
            // The master form's SoaScape menu items are copied onto soascapeButton, with
            // menuSoaScape_Click attached as the handler.
            FsB.MasterForm.CopySoaScapeMenuItems(this, soascapeButton, new  EventHandler(menuSoaScape_Click), true);
        }

        /// <summary>
        /// Set external settings on import
        /// </summary>
        private void initImport()
        {
            // Re-enables the ignore-definitions check and redraws the import choices without the
            // alternate display.
            checkImpIgnoreDef.Enabled = true;
            redisplayImportChoice(false);
        }

        /// <summary>
        /// Prepare export settings, to be called only once after form is fully constructed
        /// </summary>
        private void initExport()
        { 
           
            try
            {
                // Raised while the export controls are set from code, and lowered in finally even
                // when an exception is logged.
                m_ignoreEventsOnExportTab = true;

                // Using the bahvior for the case no definition is found
                checkApp2AppApi.Enabled = true;
                checkApp2AppConn.Enabled = true;
                checkApp2AppApi.Visible = false;
                checkApp2AppConn.Visible = false;
                toolNoDef.Visible = false;

                // Hiding away alternatives not yet supported:
                checkApiConn.Visible = false;

                // The connector, API and application panels are all placed at the same point, 5
                // pixels below panelChoices, so they overlap and which one shows depends on
                // visibility.
                int yRels = panelChoices.Location.Y + panelChoices.Height +5;
                panelConnector.Location = new Point(0, yRels);
                panelAPI.Location = new Point(0, yRels);
                panelAppl.Location = new Point(0, yRels);

                // Setting SelectedIndex to 0 needs at least one item. An empty choice list throws
                // ArgumentOutOfRangeException, which the catch below logs.
                comboRepAppl.SelectedIndex = 0;

                #region Set up lists from enums
                            
                // Each list is cleared before AddRange, so running this again does not duplicate
                // entries.
                comboRepAPI.Items.Clear();
                comboRepAPI.Items.AddRange(ArchiRepAPI.ApiElementChoice().ToArray());
                comboRepAPI.SelectedIndex = 0;
                
                comboRepEndpoints.Items.Clear();
                comboRepEndpoints.Items.AddRange(ArchiRepAPI.EndpointElementChoice().ToArray());
                comboRepEndpoints.SelectedIndex = 0;
                
                
                comboApiConsumerRel.Items.Clear();
                comboApiConsumerRel.Items.AddRange(ArchiRepAPI.ApiConsumerRelChoice().ToArray());
                comboApiConsumerRel.SelectedIndex = 0;
                
                comboEpConsumerRel.Items.Clear();
                comboEpConsumerRel.Items.AddRange(ArchiRepAPI.EndpointConsumerRelChoice().ToArray());
                comboEpConsumerRel.SelectedIndex = 0;
                
                comboApp2AppApiRel.Items.Clear();
                comboApp2AppApiRel.Items.AddRange(ArchiRepAPI.App2AppRelChoice().ToArray());
                comboApp2AppApiRel.SelectedIndex = 0;
                
                comboApp2AppConnRel.Items.Clear();
                // The connector relation choices come from ArchiRepConnector, while the other
                // lists come from ArchiRepAPI.
                comboApp2AppConnRel.Items.AddRange(ArchiRepConnector.App2AppRelChoice().ToArray());
                comboApp2AppConnRel.SelectedIndex = 0;

                setLayeredPictureBoxes();
                #endregion Set up lists from enums


                // the following happens in collectSettings:
                //  Runtime
                //  ServiceDomain

            } catch(Exception ex)
            {
                OutputLog.PROCESS_EXCEPTION("Internal error in initExport", ex);
            }
            finally
            {
                m_ignoreEventsOnExportTab = false;
            }
        }

        
        /// <summary>
        /// Each overlay becomes a child of pictureExport, so its transparent background shows
        /// pictureExport's image rather than the form behind it. Locations set before reparenting
        /// keep their values, which then count from pictureExport's corner.
        /// </summary>
        private void setLayeredPictureBoxes()
        {
            // Beware of boxes hiding each other.
            //
            //Beware of boxes not acting as overlays due to stacking confusion.
            //  Frequently need to do the underlay first.

            // Overlay 0: collaborating endpoints
            pictureXowns.BackColor = Color.Transparent;
            // Each overlay box follows the same two steps: a transparent background, then
            // pictureExport as its parent.
            pictureXowns.Parent = pictureExport;

            // Overlay 1: runtime infra  
            pictureXinfra.BackColor = Color.Transparent;
            pictureXinfra.Parent = pictureExport;

            // Overlay 1 or 2: intermediaries  
            pictureXintermediary.BackColor = Color.Transparent;
            pictureXintermediary.Parent = pictureExport;
            
            // Overlay 2: product boundary 
            pictureProd.BackColor = Color.Transparent;
            pictureProd.Parent = pictureExport;


        /* Work on Export tab */

            // Overlay 4-6: participant
            pictureApiOverlay.Location = new Point(0, 8);
            // This overlay is placed 8 pixels down inside pictureExport, the same as the connector
            // overlay below.
            pictureApiOverlay.BackColor = Color.Transparent;
            pictureApiOverlay.Parent = pictureExport;

            // Overlay 6: service provider
            pictureConnOverlay.Location = new Point(0, 8);
            pictureConnOverlay.BackColor = Color.Transparent;
            pictureConnOverlay.Parent = pictureExport;
        }


        // -------------------------------------------------------------------
      #endregion General display
      // -------------------------------------------------------------------


      // -------------------------------------------------------------------
      #region Menu Items
      // -------------------------------------------------------------------

        private void menuSoaScape_Click(object sender, EventArgs e)
        {
            // Forwards the click to the shared MenuSoaScapeClick handler.
            MenuSoaScapeClick(sender, e);
        }

        private void radioExchangeRealm_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button being cleared as well as the one being set, so
            // only the newly checked button acts.
            if (!(sender is RadioButton rb)) return;
            if (!rb.Checked) return;
            // Any realm button other than radioDeployment selects OUTLINE.
            Realm r = Realm.OUTLINE;
            if (rb == radioDeployment) { r = Realm.RUNTIME; }
            processRealmChange(r);
        }
        /// <summary>
        /// In outline, infrastructure, intermediaries and endpoints are switched off and locked,
        /// and the domain applies only when restricted. In runtime, they are all switched on and
        /// the domain always applies, so the restriction checkbox is disabled.
        /// </summary>
        private void processRealmChange(Realm newRealm)
        {
            try
            {
                m_ignoreEventsOnExportTab = true;
                if (newRealm == Realm.OUTLINE)
                {
                    m_exSettingsCurrent.Runtime = false;
                    if (checkRestrictToDomain.Checked)
                    {
                        // Reads the domain without saving it to the master settings. If the lookup
                        // returns null, the domain becomes an empty string.
                        m_exSettingsCurrent.ServiceDomain = getCurrentDomain(false)?.Name ?? "";
                        comboServiceDomains.Enabled = true;
                    }
                    else
                    {
                        m_exSettingsCurrent.ServiceDomain = "";
                        comboServiceDomains.Enabled = false;
                    }

                    m_exSettingsCurrent.InfraIncluded = false;
                    m_exSettingsCurrent.IntermediariesIncluded = false;
                    m_exSettingsCurrent.ApiRep.EndpointsIncluded = false;
                    checkIntermediars.Enabled = false;
                    checkIntermediars.Checked = false;
                    checkInfra.Enabled = false;
                    checkInfra.Checked = false;
                    checkEndpoints.Checked = false;
                    checkEndpoints.Enabled = false;

                    checkRestrictToDomain.Enabled = true;
                }
                else
                {
                    m_exSettingsCurrent.Runtime = true;
                    // The domain is taken whether or not the restriction box is checked.
                    // getCurrentDomain shows a message box if the selected name has no domain.
                    m_exSettingsCurrent.ServiceDomain = getCurrentDomain(false)?.Name ?? "";
                    m_exSettingsCurrent.InfraIncluded = true;
                    m_exSettingsCurrent.IntermediariesIncluded = true;
                    m_exSettingsCurrent.ApiRep.EndpointsIncluded = true;

                    checkIntermediars.Enabled = true;
                    checkIntermediars.Checked = true;
                    checkInfra.Enabled = true;
                    checkInfra.Checked = true;
                    checkEndpoints.Enabled = true;
                    checkEndpoints.Checked = true;

                    comboServiceDomains.Enabled = true;
                    checkRestrictToDomain.Enabled = false;
                }
                // The endpoints panel is only visible while endpoints are included.
                panelEndpoints.Visible = checkEndpoints.Checked;
                // Redraws the representation once the settings and checkboxes agree.
                redisplayRepresentation();
            }
            catch (Exception ex)
            {
                OutputLog.PROCESS_EXCEPTION("Internal Error in processRealmChange", ex);
            }
            finally
            {
                m_ignoreEventsOnExportTab = false;
            }
        }

        private void setInitialDomain()
        {
            
            // The domain saved in the master form's settings is applied to the combo only when it
            // is non-blank and is an exact, case-sensitive match for one of the combo's items.
            string domName = FsB.MasterForm.ArchiExchangeDomain;
            if (string.IsNullOrWhiteSpace(domName))
            { return; }

            string domain = comboServiceDomains.Items.Cast<string>().ToList().Find(i => i.Equals(domName));
            if (domain == null)
            { return; }

            if (!comboServiceDomains.SelectedItem.ToString().Equals(domain))
            {
                // The handler is detached while the selection is set, so
                // comboServiceDomains_SelectedIndexChanged does not write the same domain straight
                // back to the saved settings.
                comboServiceDomains.SelectedIndexChanged -= comboServiceDomains_SelectedIndexChanged;
                comboServiceDomains.SelectedItem = domain;
                comboServiceDomains.SelectedIndexChanged += comboServiceDomains_SelectedIndexChanged;
            }
        }

        private void comboServiceDomains_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passing true saves the chosen domain to the master form's settings as well as
            // returning it.
            ServiceDomainEntity sde = getCurrentDomain(true);
            if (sde == null || m_exSettingsCurrent == null)
            { return; }

            // The user's pick updates the export settings right away. A null lookup or missing
            // settings leaves them unchanged.
            m_exSettingsCurrent.ServiceDomain  =  sde.Name;
        }

        private ServiceDomainEntity getCurrentDomain(bool saveSettings)
        {
            // The cast expects the combo's items to be strings.
            string domName = (string)comboServiceDomains.SelectedItem;

            // Get the Domain so that the FormRoot. SelectedDomain property is set and
            // is available to the operations invoked below. 
            ServiceDomainEntity sde = GetServiceDomain(domName);
            // An unknown domain name gives a message box and null. Callers then use an empty
            // domain or skip the update.
            if (sde == null) { MessageBox.Show("Internal error"); return null; }

            if (saveSettings)
            {
                FsB.MasterForm.ArchiExchangeDomain = domName;
                FsB.MasterForm.SaveArchiSettings();
            }
            return sde;
        }



        #endregion Menu Items


        // -------------------------------------------------------------------
        #region Tool Strip Buttons
        // -------------------------------------------------------------------

        /// <summary>
        /// Save CSV file(s) of Archi-formatted content describing SoaScape objects.
        /// </summary>
        private void toolExportCSV_Click(object sender, EventArgs e)
        {
            // reinitialize discards imported data and rebuilds the model before the export, so the
            // CSV reflects SoaScape only.
            if(reinitialize())
            {
                splitDashboardCollapsed(true);
                exportCSVFile();
            }
        }

        /// <summary>
        /// Conditions needed to save an Archi Open Exchange file.
        /// </summary>
        /// <returns> true iff all pre-conditions to export have been met </returns>
        bool checkCanExport()
        {
            // The first call from another tab beeps and stops. From the CSV button, reinitialize
            // has already switched tabs, so this check passes.
            if (!ensureExportVisible()) { FsB.BEEP(); return false; }

            // Collect the export selections from the Export tab's GUI
            collectSettings();

            // Verify the selections
            bool ok;
            // A false return or a false ok both stop the export and show s. When both pass but s
            // still holds text, it is shown as a warning and the user decides whether to continue.
            if (!ArchiReconciler.VerifyExportChoices(m_exSettingsCurrent, out string s, out ok, getArchiVersion()))
            {
                OutputLog.LOG_NOTIFY("Cannot export. \r\n" + s, LOG_TYPE.STATUS);
                return false;
            }

           if (!ok)
            {
                OutputLog.LOG_NOTIFY("Cannot export. \r\n" + s, LOG_TYPE.STATUS);
                return false;
            }

            if (!string.IsNullOrWhiteSpace(s))
            {
                string popupTitle = "Merge verification results";
                LOG(">>" + popupTitle + ": \r\n" + s, LOG_TYPE.STATUS);
                // Answering No stops the export after the warnings have been logged.
                if (FsB.PROMPT(s + "\r\nContinue?", MessageBoxButtons.YesNo, popupTitle)
                    == DialogResult.No)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Save Archi Open Exchange file.
        /// </summary>
        private void exportXMLFile()
        {
            // The save dialog only opens after the settings have been collected and verified.
            if (!checkCanExport()) return;
           
            string fileName;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "XML Files (*.xml) | *.xml";
                dlg.Title = "Save SoaScape information to an ArchiMate Open Exchange file";
                if (dlg.ShowDialog(this) != DialogResult.OK) { return; }
                fileName = dlg.FileName;
            }

            // The log opened here is closed in finally, on every path past this point.
            OPEN_LOG("Archi_SaveXML");
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                OutputLog.LOG("Export choices:", LOG_TYPE.STATUS);
                // The full export choices are logged before the save so the log records what
                // produced the file.
                OutputLog.LOG(m_exSettingsCurrent.Verbose(), LOG_TYPE.STATUS);

                bool success = ArchiReconciler.SaveXML(fileName, m_exSettingsCurrent, getArchiVersion());
                Cursor.Current = Cursors.Default;

                if (success)
                {
                    // The phase advances only while the dashboard is expanded.
                    if (!splitDashbord.Panel1Collapsed)
                    { incrementPhase(); }
                    
                    LOG_TIME("ArchiMate Open Exchange file saved: " + fileName, LOG_TYPE.STATUS);

                    // Remember all settings for next time
                    m_exSettingsLast = m_exSettingsCurrent.Spawn();
                    // The saved copy comes from Spawn, so later changes to m_exSettingsCurrent do
                    // not alter m_exSettingsLast.
                    FsB.MasterForm.UserSettings.SaveArchiExchange(m_exSettingsLast.ToJSON(), false);
                    redisplay();
                }
                else
                {
                    // On failure the reconciler's last error is shown, and the grids are still
                    // redisplayed.
                    FsB.INFORM_WARNING("Save failed: \r\n" + ArchiReconciler.LastError);
                    redisplay();
                }
            }
            catch (Exception ex)
            {
                OutputLog.PROCESS_EXCEPTION("Saving XML error", ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                CLOSE_LOG();
            }
        }

        /// <summary>
        /// Save Archi-formatted CSV file of the resulting ArchiRepresentation.
        /// </summary>
        private void exportCSVFile()
        {
            if (!checkCanExport())  return;

            // The prefix starts from the master form's stored CSV prefix and is replaced by
            // whatever the user types.
            string prefix = FsB.MasterForm.ArchiCsvExportPrefix; 
            using (FormTextInput dlg = new FormTextInput("Enter file prefix", prefix, true, true))
            {
                dlg.Check1Label("Export SoaScape uuid's as properties");
                dlg.Check2Label("Export Components and Business Units only");

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    prefix = dlg.TextInput;
                    // An unchecked first box passes true to NoExport, so the uuid properties are
                    // left out.
                    m_exSettingsCurrent.NoExport(!dlg.Check1);
                    // A checked second box unchecks checkApiConn, the control that collectSettings
                    // maps to ExportApplicationsOnly.
                    checkApiConn.Checked = !dlg.Check2;
                }

                else
                {
                    // Cancel returns before the log is opened, so nothing is written and there is
                    // no redisplay.
                    return;
                }
            }

            OPEN_LOG("Archi_SaveAll_CSV");
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The files go into the master form's Archi export directory, named with the
                // chosen prefix.
                bool success = ArchiReconciler.SaveCsvAll(m_exSettingsCurrent, FsB.MasterForm.ArchiExportDir, prefix);
                Cursor.Current = Cursors.Default;

                if (!success)
                {
                    FsB.INFORM_WARNING("Save failed: \r\n" + ArchiReconciler.LastError);
                }
            }
            catch (Exception ex)
            {
                OutputLog.PROCESS_EXCEPTION("Saving CSV error", ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                // enforceStandardExport runs in finally, whether the save succeeded, failed or
                // threw.
                enforceStandardExport();
                CLOSE_LOG();
            }
            // Runs after finally on every path that got past the dialog.
            redisplay();
        }

        #endregion Tool Strip Buttons


        // -------------------------------------------------------------------
      #region Repesentation Export area controls and methods
      // -------------------------------------------------------------------

        private void collectSettings()
        {
            // The realm is collected first, then intermediaries and their representation, then
            // ownership and the applications-only choice.
            collectRealmSettings();

            m_exSettingsCurrent.IntermediariesIncluded = checkIntermediars.Checked;
            setIntermediaryRep();

            m_exSettingsCurrent.ApplRep.OwnershipIncluded = checkOwnership.Checked;
            // ExportApplicationsOnly is true when checkApiConn is unchecked.
            m_exSettingsCurrent.ExportApplicationsOnly(!checkApiConn.Checked);
        }

        /// <summary>
        /// Applies the same domain rules as processRealmChange, but from the radio buttons and
        /// without changing any controls.
        /// </summary>
        private void collectRealmSettings()
        {
            if (radioOutline.Checked)
            {
                m_exSettingsCurrent.Runtime = false;
                if (checkRestrictToDomain.Checked)
                {
                    m_exSettingsCurrent.ServiceDomain = getCurrentDomain(false)?.Name ?? "";
                }
                else
                {
                    m_exSettingsCurrent.ServiceDomain = "";
                }
            }

            else
            {
                m_exSettingsCurrent.Runtime = true;
                // In runtime the current domain is always used, or an empty string if the lookup
                // returns null.
                m_exSettingsCurrent.ServiceDomain = getCurrentDomain(false)?.Name ?? "";
            }
        }

        private VERSION getArchiVersion()
        {
            // Index 0 selects the older Archi format, and any other index selects Archi 5.10.
            if (comboExportVersion.SelectedIndex != 0) return VERSION.Archi5_10;
            return VERSION.ArchiOlder;
        }

        #endregion Representation Export area controls and methods


        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            // Each tab switch points the output log at textOutput again.
            setCorrectTextOut();
        }

        private void setCorrectTextOut()
        {
            OutputLog.SET_TEXTBOX(textOutput);
        }

        

        private void find2MenuItem_Click(object sender, EventArgs e)
        {
            // Both menu items call the same deselect routine.
            FsB.DoMenuDeselect(sender);
        }

        private void deselect2MenuItem_Click(object sender, EventArgs e)
        {
            FsB.DoMenuDeselect(sender);
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void comboModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A change of model in the combo redraws the representation.
            redisplayRepresentation();
        }
      

        /// <summary>
        /// Intermediary representation radios are enabled only while intermediaries are included.
        /// Any selected model that is not an ArchiRepresentation is thrown as an error, logged, and
        /// nothing is redrawn.
        /// </summary>
        private void redisplayRepresentation()
        {

            try
            {
                m_ignoreEventsOnExportTab = true;
                radioNode.Enabled = checkIntermediars.Checked;
                radioSysSoftware.Enabled = checkIntermediars.Checked;

                ArchiRepresentation arr = comboModelExp.SelectedItem as ArchiRepresentation;
                if (arr == null) { throw new Exception("comboModelExp selected item is not an ArchiRepresentation"); }

                // The element choices are redrawn first, then the other export choices, then the
                // image, all for the same model.
                redisplayRepresentationElt(arr);
                redisplayOtherExpChoices(arr);
                redisplayExportImage(arr);

            } catch(Exception ex)
            {
                OutputLog.PROCESS_EXCEPTION("Internal Error", ex);
            }
            finally
            {
                m_ignoreEventsOnExportTab = false;
            }
        }


    }
}
