/*
 * Menu, button and tree/grid event handlers for the main browser window, most of which read the
 * SoaBrowser entity collections and show the result in a dialog. Verification commands filter
 * those collections with a predicate and pass the matches to processUnconnected or
 * processSuspects, which report an empty result in a message box and otherwise sort the list and
 * show it in a modal FormList. Context menu handlers find the control the menu was opened on,
 * either through GetTreeContextMenuEntity or through the clicked item's owning ContextMenuStrip,
 * and then act on its selected node or row. Display options live in static ApplEntity settings, so
 * the two property toggle buttons are kept in step and both grids are redisplayed after a change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SoaGui;

using SoaScapeLib;

namespace SoaBrowser2
{
    /// <summary>
    /// This form is the main window of a specific SOA Browser for SoaBrowser.exe.
    /// 
    /// It classifies applications in a portfoliotree, and their apis. 
    /// For the apis it display the direct, the gateway mediated, the consumption relationshiips to other application
    /// and the point of consumptions in more detail.
    /// </summary>
    public partial class Form1 : FormMaster
    {
        #region Support for Assets and Portfolio Update Sites

        /// <summary>
        /// Gives both contact menu entries the same enabled state, so the own and the consumers
        /// contact commands are switched on and off as a pair.
        /// </summary>
        private void arrangeContacts(bool enable)
        {
            assetsMenuConsumersContacts.Enabled = enable;
            assetsMenuOwnContacts.Enabled = enable;
        }


        #endregion

        #region Normal Eventhandler Section


        #region Assets TreeView Tab Page Control Handler


        /// <summary>
        /// The layout button only forwards to changeTree1Layout and does no work of its own.
        /// </summary>
        private void buttonTree1Layout_Click(object sender, EventArgs e)
        {
            changeTree1Layout();
        }

        #endregion


        /// <summary>
        /// Selection tabpage menu commands
        /// </summary>

        private void gridSelectedEntity_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Passes the same sender and arguments to propertyGrid_CellClick, so clicks on the
            // selection grid are handled like clicks on the property grids.
            propertyGrid_CellClick(sender, e);
        }

        private void populateOwnGrid(DataGridView grid, SoaEntity entity)
        {
            // Fills the given grid with the entity's properties through UtilGrid.
            UtilGrid.PopulatePropertyGrid(grid, entity, false);
        }



        /// <summary>
        /// Some attempt to allow drag and drop
        /// </summary>
        private void gdataGrid_DragEnter(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// User selected menu for moving an entity to another entity
        /// </summary>
        private void assetsMenuMove_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Catch menu event if user hits a menu in the treeview
        /// </summary>
        private void menuSelectOtherSource_Click(object sender, System.EventArgs e)
        {
            // Selects each application row whose deployed targets have no non-direct endpoint,
            // either among their deployed services' endpoints or among their consumed endpoints.
            // An application whose only deployment hosts one service with a gateway endpoint is
            // deselected. The grid is hidden while rows change, and the finally block shows it
            // again even if the loop throws.
            try
            {
                dataGridApplications.Visible = false;
                foreach (DataGridViewRow dataGridRow in dataGridApplications.Rows)
                {
                    ApplEntity appl = dataGridRow.Tag as ApplEntity;
                    // A row without an application is left as it is.
                    if (appl == null)
                        continue;
                    // Application names that begin with "So" are written to the console; this does
                    // not affect the selection.
                    if (appl.Name.StartsWith("So"))
                    {
                        Console.WriteLine(appl.Name);
                    }

                    // The row starts as selected. An application with no versions, or whose
                    // versions have no originated entries, therefore stays selected.
                    bool select = true;
                    foreach (ApplEntity applVer in appl.Originated)
                    {
                        // Versions with no originated entries skip the inner loops entirely.
                        if (applVer.Originated.Count > 0)
                        {
                            foreach (ApplEntity appTarget in applVer.Originated)
                            {
                                // The break below leaves only the service loop. Once select is
                                // false, nothing later in the loop can set it back to true.
                                if (appTarget.HasServices)
                                {
                                    foreach (ServiceEntity serv in appTarget.DeployedServices)
                                        {
                                        if (serv.Endpoints.Find(ep => !ep.IsDirectEndpoint) != null)
                                        { 
                                            select = false;
                                            break;
                                        }
                                    }
                                }

                                // Consumed endpoints are checked only while the row is still
                                // selected. The break here leaves the target loop for the current
                                // version.
                                if (select)
                                {
                                    if (appTarget.ConsumedEndpoints.Find(ep => !ep.IsDirectEndpoint) != null)
                                    {
                                        select = false;
                                        break;
                                    }
                                }
                            }
                        }

                      
                    }
                    // This overwrites any earlier selection on every row that holds an
                    // application. Rows without an application keep their previous state.
                    dataGridRow.Selected = select;
                }
            }
            catch
            {
            }
            finally
            {
                dataGridApplications.Visible = true;
            }
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // Rebuilds the assets tree from the current model through redisplayAssetsTree.
            redisplayAssetsTree();
        }

        private void assetsMenuShowContacts_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state is stored in a static ApplEntity setting, so it applies to every
            // application and not just the selected one. Nothing is redisplayed here.
            ApplEntity.ShowContactsAsProperties = assetsMenuShowContacts.Checked;
        }

        private void assetsMenuPopupOwnContacts_Click(object sender, EventArgs e)
        {
            TreeView tree;
            // GetTreeContextMenuEntity also returns the tree, which popupContacts needs in order
            // to take the selected node's image.
            SoaEntity selectedEntity = GetTreeContextMenuEntity(sender, out tree);
            popupContacts(selectedEntity, tree, true);
        }

        private void assetsMenuConsumersContacts_Click(object sender, EventArgs e)
        {
            TreeView tree;
            SoaEntity selectedEntity = GetTreeContextMenuEntity(sender, out tree);
            popupContacts(selectedEntity, tree, false);
        }

        /// <summary>
        /// Shows either the entity's own contacts or its consumers' contacts in a modal list,
        /// depending on own. A null entity returns silently.
        /// </summary>
        private void popupContacts(SoaEntity selectedEntity, TreeView tree, bool own)
        {
            if (selectedEntity == null)
            {
                return;
            }

            List<AdministratorEntity> contacts;
            string info;

            // The image is read before the contacts are checked, so the tree must have an
            // ImageList and a selected node even when there is nothing to show.
            System.Drawing.Image img = tree.ImageList.Images[tree.SelectedNode.ImageIndex];
            if (own)
            {
                contacts = selectedEntity.GetOwnContacts();
                info = selectedEntity.GetOwnContactsInfo();
            }
            else
            {
                contacts = selectedEntity.GetConsumersContacts();
                info = selectedEntity.GetConsumersContactsInfo();
            }

            // A null or empty contact list only produces a message, which names the entity through
            // its info text.
            if (contacts == null || contacts.Count == 0)
            {
                MessageBox.Show("No contacts to show for " + info);
                return;
            }

            // The contacts are cast to Entity because FormList takes a list of Entity. The using
            // block disposes the form once the modal dialog closes.
            using (FormList form = new FormList(selectedEntity, contacts.Cast<Entity>().ToList(), "CONTACTS", "Showing contacts of " + info, img))
            {
                // Each dialog receives its own copy of the main window's icon.
                form.Icon = (Icon) this.Icon.Clone();
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Double clicking on the grid column header is supposed to autosize columns
        /// </summary>
        private void dataGrid_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Switches between Fill and None. Only dataGridApplications is changed, whichever grid
            // raised the event.
            if (dataGridApplications.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill)
            {
                dataGridApplications.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            }
            else
            {
                dataGridApplications.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }
        }

        /// <summary>
        /// We monitor all updates to a tabpage, such that the user can get maximal performance.
        /// </summary>
        private void tabControlPortfolio_SelectedIndexChanged(object sender, EventArgs e)
        {
            Console.WriteLine("aha");
        }

        private void tabControlPortfolio_Selecting(object sender, TabControlCancelEventArgs e)
        {
            Console.WriteLine("aha");
            // A pending redisplay, recorded in m_redisplayRequestingTab, is carried out while the
            // tab change is still in progress, before the new page appears.
            if (m_redisplayRequestingTab != null)
            {
                redisplayAll();
            }
        }

        private void dummyMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void menuCondense_Click_Click(object sender, EventArgs e)
        {
            // Retrieve the owning context menu and the source control.
            if (!(sender is ToolStripMenuItem menuItem))
            {
                return;
            }
            if (!(menuItem.Owner is ContextMenuStrip contextMenu))
            {
                return;
            }

            // This handler assumes the context menu belongs to a TreeView; the cast throws for any
            // other source control.
            TreeView tree = (TreeView)contextMenu.SourceControl;

            if (tree.SelectedNode != null)
            {
                // The tree is hidden during the collapse to avoid repainting. Collapse(false) also
                // collapses every descendant of the selected node.
                tree.Visible = false;
                tree.SelectedNode.Collapse(false);
                tree.Visible = true;
            }
        }

        private void menuDependencies_Click(object sender, EventArgs e)
        {
            // The exact type check rejects subclasses of ToolStripMenuItem, and the DataGridView
            // check below does the same for subclasses of DataGridView.
            if (sender.GetType() != typeof(ToolStripMenuItem))
            {
                return;
            }

            // Retrieve the owning context menu and the source control.
            ContextMenuStrip owner = (sender as ToolStripMenuItem).Owner as ContextMenuStrip;
            if (owner == null)
            {
                return;
            }
            Control control = owner.SourceControl;

            if (control.GetType() != typeof(DataGridView))
            {
                return;
            }

            DataGridView grid = control as DataGridView;
            DataGridViewRow row = null;
            // The first selected row is used if there is one. Otherwise the row of the first
            // selected cell is used, and with no selection at all the command does nothing.
            if (grid.SelectedRows.Count > 0)
            {
                row = grid.SelectedRows[0];
            }
            else if (grid.SelectedCells.Count > 0)
            {
                row = grid.SelectedCells[0].OwningRow;
            }
            else
            {
                return;
            }

            // Only rows whose Tag is an ApplEntity open the dependency graph; any other tag is
            // ignored.
            ApplEntity appl = (row.Tag != null) ? row.Tag as ApplEntity : null;
            if (appl == null)
            {
                return;
            }

            showDependancies(appl);
        }


        private void assetsMenuDependencies_Click(object sender, EventArgs e)
        {
            TreeView tree;
            SoaEntity selectedEntity = GetTreeContextMenuEntity(sender, out tree); if (selectedEntity == null)
            {
                return;
            }
            // Tree nodes that are not agents, such as domains or services, are ignored.
            AgentEntity agent = selectedEntity as AgentEntity;
            if (agent == null)
            {
                return;
            }

            showDependancies(agent);
        }

        /// <summary>
        /// Opens a graph window centred on a single entity. An entity without dependencies only
        /// produces a message.
        /// </summary>
        private void showDependancies(AgentEntity entityToShow)
        {
            if (!entityToShow.HasDependencies())
            {
                MessageBox.Show("No dependencies to show!");
                return;
            }

            List<AgentEntity> entities = new List<AgentEntity>();
            entities.Add(entityToShow);

            // The service domain is passed only for the DEPLOYED realm, because design-time
            // entities are drawn without a domain.
            ServiceDomainEntity domain_or_null = entityToShow.EntityRealm == Realm.DEPLOYED ?
                                    entityToShow.ServiceDomain : null;

            FormGraphic2 formGraph = new FormGraphic2(entities, entityToShow.EntityRealm, domain_or_null);
            // The graph window is modeless and owned by this form, so it stays in front of the
            // main window and closes with it.
            formGraph.Owner = this;
            formGraph.Show();
        }






        private void menuDirectConsumes_Click(object sender, EventArgs e)
        {
            // Collects the runtime links that consume a service through its direct endpoint
            // instead of through a gateway.
            List<Entity> pairsGroup = SoaBrowser.DetectRuntimeDirectLinks().Cast<Entity>().ToList();
            if (pairsGroup.Count == 0)
            {
                MessageBox.Show("There are no registered services that are consumed via their direct endpoint!");
                return;
            }

            // Sort relies on the default comparer of the link entities.
            pairsGroup.Sort();

            using FormList form = new FormList(null, pairsGroup, "VERIFICATION: DIRECT ENDPOINTS 'CONSUMES'", true, false,
                null, true);
            form.InfoText = "The list shows 'consuming' relationship that are not mediated by an intermediary (a gateway)";
            form.Icon = (Icon) this.Icon.Clone();
            form.ShowDialog();
        }

        /// <summary>
        /// Here we split one appplication 
        /// </summary>
        private void splitApplication(ApplEntity appl)
        {
            string msg = "";

            // Exactly one version is required, as index 0 is read below.
            if (appl.Originated.Count != 1)
            {
                // This case does not exist in SoaScape because it is reconciled with Excel Registry
                MessageBox.Show("Cannot split application without exactly one version:\r\n" + appl.VerboseName);
                return;
            }

            // After the check above, this is the only version, so the loop further down runs once
            // and Originated[0] equals srcVer.
            ApplEntity srcAppVersion = appl.Originated[0];

            // First count whether application versions are deployed in multiple domains

            foreach (ServiceDomainEntity dom in SoaBrowser.AllServiceDomains)
            {
                // If the version is deployed twice in any one domain, the split is refused before
                // anything is created. For example, two deployments in the same domain stop the
                // split at this point.
                if (srcAppVersion.Originated.FindAll(s => s.ServiceDomain == dom).Count > 1)
                {
                    MessageBox.Show("Cannot move. The application is deployed more than once in the domain " + dom.Name);
                    return;
                }
            }

            ApplEntity newAppl = SoaBrowser.AddApplication(appl.BusinessUnit, appl.Name + " (service provider)", false);
            msg += "Application created: '" + newAppl.VerboseTreeName + "'\r\n";
            foreach (ApplEntity srcVer in appl.Originated)
            {
                ApplEntity newAppVer = SoaBrowser.AddApplicationVersion(newAppl, srcVer.Version, false);
                msg += "Application Version created: '" + newAppVer.VerboseTreeName + "'\r\n";
                foreach (ServiceDomainEntity dom in SoaBrowser.AllServiceDomains)
                {
                    // Finds the source deployment in this domain. Domains where the version is not
                    // deployed get no copy.
                    ApplEntity deployedAppl = appl.Originated[0].DeployedInDomain(dom)
                        .Find(da => da.ServiceDomain == dom);
                    if (deployedAppl != null)
                    {
                        // The copy keeps the source alias and the false flag passed to the other
                        // Add calls.
                        ApplEntity newDeployedAppl = SoaBrowser.AddDeployedApplication(newAppVer, dom, deployedAppl.Alias, false);
                        // The new deployment is created with the same alias in the same domain.
                        msg += "Deployed Application created: '" + newDeployedAppl.VerboseTreeName + "'\r\n";
                    }
                }
            }

            msg += "\r\nMoving service(s):\r\n\r\n";

            bool bIsOk = true;

            foreach (ServiceEntity srv in appl.Services)
            {
                string msgs;
                // The & inside &= does not short-circuit, so MoveTo is called for every service
                // even after one has failed. bIsOk is true only if all moves succeeded.
                bIsOk &= srv.MoveTo(newAppl, out msgs);
                msg += msgs + "\r\n";
            }

            string caption = "Spawning ";
            // The created application, versions and deployments remain in place in either case; on
            // failure the caption warns against saving.
            caption += bIsOk ? "successful" : "(partially) failed. Do not save the DB!";

            using FormDlg form = new FormDlg("Spawning of the new service providing application",
                msg, caption, FormDlg.Style.Ok);
            form.ShowDialog(this);
        }

        /// <summary>
        /// was for testing sizing
        /// </summary>
        private void dataGridExcel_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Every column added to dataGridExcel gets a fill weight of 10, so equal weights share
            // the width evenly in Fill mode.
            e.Column.FillWeight = 10;
        }


        #endregion


        #region Toolbar menu

        /// <summary>
        /// Generic invoke of the Find dialog
        /// </summary>

        private void menuFind_Click(object sender, EventArgs e)
        {
            // Find and Deselect are delegated to the FsB helper. Find also receives this form.
            FsB.DoMenuFind(sender, this);
        }

        private void menuDeselect_Click(object sender, EventArgs e)
        {
            FsB.DoMenuDeselect(sender);
        }

        #endregion

        #region menu for AppOnly and Composite TabPage

        /// <summary>
        /// When the work is complete do a coordinated redisplay of the types: AppOnly and Composite
        /// </summary>
        private void setToggleEnable()
        {
            // Both property toggles mirror one static flag. They are enabled only when add-on
            // properties exist, and their toggle image follows DisplayAddOnProperties.
            FsB.SetButtonEnabled(togglePropAppl, ApplEntity.HasAddOnProperties); //on appl page
            FsB.SetButtonEnabled(togglePropComp, ApplEntity.HasAddOnProperties);

            FsB.SetButtonToggle(togglePropAppl, ApplEntity.DisplayAddOnProperties, imgListToggle); //on appl page
            FsB.SetButtonToggle(togglePropComp, ApplEntity.DisplayAddOnProperties, imgListToggle);
        }

        private void togglePropAppl_Click(object sender, EventArgs e)
        {
            toggleParallel(togglePropAppl, togglePropComp);
        }

        private void togglePropComp_Click(object sender, EventArgs e)
        {
            toggleParallel(togglePropComp, togglePropAppl);
        }

        /// <summary>
        /// Toggles the clicked button and stores its new state in the static flag. The state is
        /// then copied to the other button and both grids are redisplayed. With the flag false, a
        /// click on the application button turns it on, sets the flag to true, turns the composite
        /// button on and redraws both grids. A disabled button does nothing.
        /// </summary>
        private void toggleParallel(ToolStripButton source, ToolStripButton target)
        {
            if (!FsB.IsButtonEnabled(source))
            {
                return;
            }

            FsB.ToggleButton(source, imgListToggle);
            ApplEntity.DisplayAddOnProperties = FsB.IsButtonToggleOn(source);

            FsB.SetButtonToggle(target, ApplEntity.DisplayAddOnProperties, imgListToggle);

            redisplayApplGrid();
            redisplayCompositeGrid();
        }

        private void menuTools_DropDownOpening(object sender, EventArgs e)
        {

            // The second assignment replaces the first, so the entry's enabled state depends only
            // on whether any composites exist.
            menuAppsWithoutComp.Enabled = ApplEntity.HasAddOnProperties;
            menuAppsWithoutComp.Enabled = SoaBrowser.AllComposites.Count > 0;
        }

        #endregion


        #region  Verifications tabpage processing 

        /// <summary>
        /// Sorts the caller's list in place and shows it in a modal list with both list and grid
        /// views and deletion turned off. An empty list only produces a message.
        /// </summary>
        private void processUnconnected(List<ApplEntity> unconnected, string caption, string info)
        {
            if (unconnected.Count == 0)
            {
                MessageBox.Show("There are no such application components!");
                return;
            }
            unconnected.Sort();
            List<Entity> apps = unconnected.Cast<Entity>().ToList();
            using FormList form = new FormList(null, apps, caption, true, true, null, false);
            form.InfoText = info;
            form.ShowDialog();
        }

        /// <summary>
        /// noneFoundMsg completes the sentence "There are no ...!" that is shown when nothing
        /// matches. Unless the caller says otherwise, the list and grid are shown and deletion is
        /// off.
        /// </summary>
        private void processSuspects(
            List<Entity> suspects, string caption, string info, string noneFoundMsg,
            bool doDelete = false, bool showList = true, bool showGrid = true)
        {
            if (suspects.Count == 0)
            {
                MessageBox.Show("There are no " + noneFoundMsg + "!");
                return;
            }
            suspects.Sort();
            using (FormList form = new FormList(null, suspects, caption, showList, showGrid, null, doDelete))
            {
                form.Icon = (Icon) this.Icon.Clone();
                form.InfoText = info;
                form.ShowDialog();
            }
        }


        private void assetsMenuSelectAgents_Click(object sender, EventArgs e)
        {
            // The agent selection window returned by FsB is shown modelessly, so the main window
            // stays usable.
            var wnd = FsB.DoMenuSelectAgents(sender, this, false);
            wnd.Show();
        }

        #endregion

        #region Assets Treeview Handlers: Drag and Drop; Dependacies

        private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The node itself is the drag payload. Nodes without a Tag carry no entity and never
            // start a drag.
            var node = (TreeNode) e.Item;

            // We are only interested in dragging around entities.
            if (node == null || node.Tag == null)
            {
                return;
            }

            // Only the Link effect is offered. DoDragDrop returns when the drag operation ends.
            DoDragDrop(node, DragDropEffects.Link);
        }

        #endregion


        #region Loading of all application components for careful diagnostics 
        /// Show the application components that are orphants. They may not be used. 

        private void menuUnconnectedApps_Click(object sender, EventArgs e)
        {
            // An application counts as unconnected when no application consumes it and it consumes
            // no service. APIs it provides are not checked, which is why the caption warns about
            // them.
            List<ApplEntity> unconnected = SoaBrowser.AllApplications.FindAll(a => a.ConsumedByApplications.Count == 0 &&
                        a.ConsumedServices.Count == 0);
            processUnconnected(unconnected, "UNCONNECTED Applications (BEWARE! It may be providing APIs!)", "");
        }

        private void menuUnconnectedAppVers_Click(object sender, EventArgs e)
        {
            List<ApplEntity> unconnected = SoaBrowser.AllApplVersions.FindAll(a => a.ConsumedByApplications.Count == 0 &&
                        a.ConsumedServices.Count == 0);
            processUnconnected(unconnected, "UNCONNECTED Application Versions (BEWARE! It may be providing APIs!)", "");
        }

        private void menuUnconnectedAppDepls_Click(object sender, EventArgs e)
        {
            // Deployed applications are gathered domain by domain, so each deployment entity is
            // judged on its own.
            List<ApplEntity> unconnected = new List<ApplEntity>();
            foreach (ServiceDomainEntity dom in SoaBrowser.AllServiceDomains)
            {
                unconnected.AddRange(
                    dom.DeployedApplications.FindAll(a => a.ConsumedByApplications.Count == 0 &&
                                a.ConsumedServices.Count == 0));
            }
            processUnconnected(unconnected, "UNCONNECTED Deployed Applications (BEWARE! It may be providing APIs!)", "");
        }

        private void menuServicelessUncApps_Click(object sender, EventArgs e)
        {
            // Here the provider side is checked as well: HasServices must be false.
            List<ApplEntity> suspects = SoaBrowser.AllApplications.FindAll(s => !s.HasServices && s.ConsumedServices.Count == 0);
            processUnconnected(suspects, "Applications that neither provide nor consume APIs", "");
        }
        private void menuNonMedApps_Click(object sender, EventArgs e)
        {
            // Applications whose deployed services are all unmediated, and which consume nothing,
            // are reported.
            List<ApplEntity> suspects = SoaBrowser.AllApplications.FindAll(s => s.MediatedDeployedServices.Count == 0 && s.ConsumedServices.Count == 0);
            processUnconnected(suspects, "Applications that have no mediated APIs and do not consume APIs", "");
        }

        private void menuNonMedAppVers_Click(object sender, EventArgs e)
        {
            List<ApplEntity> suspects = SoaBrowser.AllApplVersions.FindAll(s => s.MediatedDeployedServices.Count == 0 && s.ConsumedServices.Count == 0);
            processUnconnected(suspects, "Application Versions that have no mediated APIs and do not consume APIs", "");
        }
        private void menuNonMedDeplApps_Click(object sender, EventArgs e)
        {
            // Same test as menuNonMedApps_Click, applied to deployed applications instead.
            List<ApplEntity> suspects = SoaBrowser.AllDeployedApplications.FindAll(s => s.MediatedDeployedServices.Count == 0 && s.ConsumedServices.Count == 0);
            processUnconnected(suspects, "Applications that have no mediated APIs and do not consume APIs", "");
        }

        private void menuUnconsumedSrvOutline_Click(object sender, EventArgs e)
        {
            // Outline-level APIs with no consumers are shown as a list only; the grid is turned
            // off.
            List<Entity> suspects = SoaBrowser.AllServices.FindAll(s => s.ConsumedBy.Count == 0).Cast<Entity>().ToList();
            processSuspects(suspects, "APIs (Outline Level) without Consumers", "The listed APIs are not accessed by any consuming application.", "unconsumed APIs",
                false, showList: true, showGrid:false);
        }

        private void menuUnconsumedSrvVer_Click(object sender, EventArgs e)
        {
            List<Entity> suspects = SoaBrowser.AllServiceVersions.FindAll(s => s.ConsumedBy.Count == 0).Cast<Entity>().ToList();
            // Relies on processSuspects defaults: deletion off, list and grid shown.
            processSuspects(suspects, "API Versions without Consumers", "The listed API versions are not accessed by any consuming application.", "unconsumed API Versions");
        }


        private void menuUnconsumedSrvDpl_Click(object sender, EventArgs e)
        {
            // Deletion stays off by default, which matches the info text shown to the user.
            List<Entity> suspects = SoaBrowser.AllDeployedServices.FindAll(s => s.ConsumedBy.Count == 0).Cast<Entity>().ToList();
            processSuspects(suspects, "Deployed APIs without Consumers",
                "The listed APIs are available at runtime, but not accessed by any consuming application. Deleting is not possible.",
                "deployed APIs without Consumers");

        }



        private void menuAppsWithoutComp_Click(object sender, EventArgs e)
        {
            // Non-external applications without a Composite are reported as not matched with the
            // Excel registry; external applications are skipped.
            List<Entity> suspects = SoaBrowser.AllApplications.FindAll(s => !s.IsExternal && s.Composite == null).Cast<Entity>().ToList();
            processSuspects(suspects, "Applications not matched with the Excel Application Registry", "",
                "such Applications. All SoaScape Applications are reconciled with the EXCEL Application Registry");
        }
        #endregion

        #region Self Consuming

        /// <summary>
        /// The first query finds design-time links where a version consumes its own API. The second
        /// finds links where the consumer's origin is the API's application, which also covers
        /// other versions of the same application. Distinct drops links found by both queries, and
        /// the list allows deletion.
        /// </summary>
        private void menuSelfConsuming_Click(object sender, EventArgs e)
        {
            List<LinkEntity> links1 = SoaBrowser.AllDesignTimeLinks.FindAll(l => l.ConsumedService.ApplicationVersion == l.Consumer);
            List<LinkEntity> links2 = SoaBrowser.AllDesignTimeLinks.FindAll(l => l.ConsumedService.Application == l.Consumer.Origin);
            links1.AddRange(links2);
            List<Entity> suspects = links1.Distinct().Cast<Entity>().ToList();
            processSuspects(suspects, "Self-consuming Application Versions",
                "APIs of the listed Application Versions are consumed by themselves or another version of the same Application.",
                "Application Versions whose APIs are consumed by themselves of another version the same Application",
                doDelete:true, showList:true, showGrid:false);

            // At runtime, the second query compares Origin.Origin on both sides, so two different
            // deployments of the same application also match. This second dialog appears only
            // after the first has closed, even when the first found nothing.
            links1 = SoaBrowser.AllRuntimeLinks.FindAll(l => l.ConsumedEndpoint.ProvidingApplication == l.Consumer);
            links2 = SoaBrowser.AllRuntimeLinks.FindAll(l => l.ConsumedEndpoint.
                ProvidingApplication.Origin.Origin == l.Consumer.Origin.Origin);
            links1.AddRange(links2);
            suspects = links1.Distinct().Cast<Entity>().ToList();
            processSuspects(suspects, "Self-consuming deployed Applications",
                "APIs of the listed Application are at runtime consumed by themselves or another deployment of the same Application.",
                "deployed Application whose APIs are consumed by themselves of another deployment the same Application",
                true, showList: true, showGrid: false);
        }
        #endregion

        #region Non Mediated Verifications


        private void menuNonMedServices_Click(object sender, EventArgs e)
        {
            // An outline API is reported only when it has no consumers and also no mediated
            // endpoint, so a gateway-exposed API is never listed.
            List<Entity> suspects = SoaBrowser.AllServices.FindAll(s => s.ConsumedBy.Count == 0 && !s.HasMediatedEndpoints).Cast<Entity>().ToList();
            processSuspects(suspects, "APIs (Outline Level) without Consumers & without Mediated Endpoints", "The listed APIs are neither accessed by any consuming application, nor are exposed via a gateway", "unconsumed APIs",
                false, showList: true, showGrid:true);
        }


        private void menuNonMedServVers_Click(object sender, EventArgs e)
        {
            // Same test at version level, shown with both list and grid.
            List<Entity> suspects = SoaBrowser.AllServiceVersions.FindAll(s => s.ConsumedBy.Count == 0 && !s.HasMediatedEndpoints).Cast<Entity>().ToList();
            processSuspects(suspects, "API Versions without Consumers & without Mediated Endpoints", "The listed APIs versions are neither accessed by any consuming application, nor are exposed via a gateway", "unconsumed APIs",
                false, showList:true, showGrid:true);
        }


        private void menuNonMedDeplSrv_Click(object sender, EventArgs e)
        {
            // The deployed variant leaves doDelete at its default of false, which matches the
            // "Deleting is not possible" text.
            List<Entity> suspects = SoaBrowser.AllDeployedServices.FindAll(s => s.ConsumedBy.Count == 0 && !s.HasMediatedEndpoints).Cast<Entity>().ToList();
            processSuspects(suspects, "Deployed APIs without Consumers & without Mediated Endpoints",
                "The listed APIs are available at runtime, but are not mediated and are not accessed by any consuming application. Deleting is not possible.", 
                "unconsumed APIs",
                showList: true, showGrid: true);
        }


        #endregion
    }
}
