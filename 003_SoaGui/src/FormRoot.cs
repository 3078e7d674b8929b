/*
 * Base form for the SoaScape windows: it renders the SoaBrowser model into TreeViews and carries
 * shared grid, tab-dragging and WebView2 sign-in helpers. Each tree builder saves the selected
 * entity and any FsB browsing highlight, detaches the sorter, clears the tree inside BeginUpdate,
 * and walks organization, business unit and application. Application nodes go to nested branch
 * methods (providers, consumers, connectors, then service versions, deployed services and
 * endpoints), and the saved state is restored afterwards. An AssetTreeDisplayChoice or
 * ConnectorDisplayChoice decides which levels become nodes, and its DomainsChoice and PathSwitch
 * pick the domains and realm. Shared state includes static hint and command fields, cached display
 * choices, per-grid filters and drag coordinates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using SDEF;
using SoaScapeLib;


namespace SoaGui {
    /// <summary>
    /// Marked Windows-only because it depends on WinForms and on a P/Invoke into user32; every
    /// other window derives from it and overrides the virtual hooks declared below.
    /// </summary>
    [SupportedOSPlatform("windows")]
    [ComVisible(true)]
    public class FormRoot : System.Windows.Forms.Form {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct TVITEM {
            public int mask;
            /// <summary>
            /// Native handle of the tree item to change; HideCheckBox fills it from
            /// TreeNode.Handle.
            /// </summary>
            public IntPtr hItem;
            public int state;
            public int stateMask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }

        /// <summary>
        /// Tells the tree control that only state and stateMask are meaningful in the TVITEM being
        /// sent, so text, image and child fields are ignored.
        /// </summary>
        public const int TVIF_STATE = 0x8;
        /// <summary>
        /// Selects bits 12 to 15 of the item state, which hold the state-image index; writing zero
        /// there leaves the item with no state image, so no checkbox is drawn.
        /// </summary>
        public const int TVIS_STATEIMAGEMASK = 0xF000;
        public const int TV_FIRST = 0x1100;
        /// <summary>
        /// Message code 0x1100 + 63 = 0x113F, the tree-view message that applies a TVITEM to an
        /// existing item.
        /// </summary>
        public const int TVM_SETITEM = TV_FIRST + 63;
        protected const int C_ADDED_GRID_ROW_HEIGHT = 5;

        //***********************
        // static members is only use for command window
        protected static AssetTreeDisplayChoice c_formCommandAssets = null;

        // continuous info on diplayed connections tree  
        protected ConnectorDisplayChoice m_apiOnlyConnChoice;
        // continuous info on diplayed assets tree for Api          
        protected AssetTreeDisplayChoice m_apiOnlyAssetChoice;
        //********* supporting Grid Column selection filter 
        protected Dictionary<DataGridView, Filter> m_gridFilters = new Dictionary<DataGridView, Filter>();
        // bold font of the connector type nodes, made once for the form
        private Font m_boldFont;


        /// <summary>
        /// Mouse position of the last grid mouse-down, starting at -1; dataGridViewAny_MouseMove
        /// measures distance from here to decide when a drag begins.
        /// </summary>
        protected int m_dragX = -1;
        protected int m_dragY = -1;

        /// <summary>
        /// Marker point meaning that no hints offset has been recorded; static, so every form
        /// instance shares it.
        /// </summary>
        protected static Point c_noLocation = new Point(10000, 10000);
        /// <summary>
        /// Starts equal to c_noLocation and is shared by all forms; SetHintsOffset overwrites it,
        /// and HintsOffset compares it with c_noLocation to tell whether a real offset exists.
        /// </summary>
        protected static Point c_hintsOffset = new Point(c_noLocation.X, c_noLocation.Y);

        /// <summary>
        /// Callback stored by SetInvokeOnEnable and run at the end of EnableControlsAndActivate;
        /// only the most recent action is kept.
        /// </summary>
        private Action? m_invokeOnEnable;

        /// <summary>
        /// Designer component container; FormRoot's own InitializeComponent never creates it, so
        /// GetComponentCollection falls back to reflection while it is null, and Dispose only
        /// disposes it when set.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Raw user32 SendMessage, used solely by HideCheckBox to send TVM_SETITEM with a pointer
        /// to an unmanaged TVITEM copy.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Returns the static c_formCommandAssets when one is set; otherwise builds a fresh asset
        /// choice for the command window that shows backlog, designed and deployed applications
        /// plus deployed services and endpoints across every known service domain.
        /// </summary>
        protected AssetTreeDisplayChoice GetDisplayChoice4Commands() {
            if (c_formCommandAssets != null) {
                return c_formCommandAssets;
            }
            
            AssetTreeDisplayChoice assetChoice = new AssetTreeDisplayChoice("serviceTreeLeft");

            List<Tuple<Realm, Type>> realmChoice = new List<Tuple<Realm, Type>>();
            assetChoice.ShowCompositeConsumers = false;
            assetChoice.ShowCompositeOrApps = false;
            assetChoice.HideGenericElts = true;
            assetChoice.UndefinedUseAsHost = true;
            assetChoice.HideExtBusinessUnits = false;
            assetChoice.HideExtApps = false;

            // Copies the domain list as it stands now, so domains added later are not part of this
            // choice.
            List<ServiceDomainEntity> domainsChoice = SoaBrowser.AllServiceDomains.ToList();
            // Each tuple pairs a realm with an entity type to display; the tree builders consult
            // this list through FormAssetSelectDlg to decide which levels become nodes.
            realmChoice.Add(new Tuple<Realm, Type>(Realm.Backlog, typeof(ApplEntity)));
            realmChoice.Add(new Tuple<Realm, Type>(Realm.Designed, typeof(ApplEntity)));
            realmChoice.Add(new Tuple<Realm, Type>(Realm.Deployed, typeof(ApplEntity)));
            realmChoice.Add(new Tuple<Realm, Type>(Realm.Deployed, typeof(ServiceEntity)));
            realmChoice.Add(new Tuple<Realm, Type>(Realm.Deployed, typeof(EndpointEntity)));

            // Deployed path switch makes ApplBranch draw services at the deployment level rather
            // than at backlog or designed level.
            assetChoice.PathSwitch = Realm.Deployed;
            assetChoice.EntitiesToShow = realmChoice;
            assetChoice.DomainsChoice = domainsChoice;
            return assetChoice;
        }
        /// <summary>
        /// Capability flags that subclasses override to declare what they need before opening; the
        /// base form needs none of them.
        /// </summary>
        public virtual bool RequiresServiceDomains => false;
        public virtual bool RequiresRegistryAccess => false;
        public virtual bool RequiresRegistryLoaded => false;

        /// <summary>
        /// Hidden from designer serialization so the designer does not write a value for it into
        /// the generated code of derived forms.
        /// </summary>
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
        public virtual bool UseHintsWindow { get; set; }
        /// <summary>
        /// Returns the shared offset once SetHintsOffset has stored one; until then it falls back
        /// to a fixed (100, 100).
        /// </summary>
        public Point HintsOffset {
            get {
                if (!c_hintsOffset.Equals (c_noLocation))
                    return c_hintsOffset;
                else
                    return new System.Drawing.Point (100, 100);
            }
        }
        /// <summary>
        /// Only applies the base designer settings; derived forms build their own controls.
        /// </summary>
        public FormRoot() {
            InitializeComponent();
        }

        // This is for the sake the command window, which need to get access to the buttons
        public virtual ToolStripItem GetDbSaveButton() {
            // Default for forms without a database save button; forms that have one override this
            // so the command window can reach it.
            return null;
        }

        /// <summary>
        /// Only used in the command window, to -second time- tell the command form
        /// that it needs to digest the domain.
        /// </summary>
        /// <param name="dom"></param>
        public virtual void ForceDomainToShow(ServiceDomainEntity dom) {
            // Throws for any form that does not override it, so the command window must only call
            // it on forms that implement it.
            throw new Exception(FsB.IMPLEMENTED_BY_SUBCLASS);
        }

        /// <summary>
        /// This is the crucial command window method, which spawns the
        /// menu items of items of the opened SoaScape forms.
        /// It is called whenever another SoaScape form is enabled.
        /// </summary>
        /// <param name="destinationForm"></param>
        /// <param name="targetButton">The menu item, to which we will attach the cloned items</param>
        /// <param name="handler"></param> 
        /// <param name="removeFirst"></param>
        /// <exception cref="Exception"></exception>
        public virtual void CopySoaScapeMenuItems(Form destinationForm,
                                                  ToolStripDropDownButton targetButton,
                                                  EventHandler handler,
                                                  bool removeFirst = true) {
            // Same pattern: the base implementation throws, so only overriding forms may be passed
            // to the command window for menu copying.
            throw new Exception(FsB.IMPLEMENTED_BY_SUBCLASS);
        }

        #region protected methods

        /// <summary>
        /// Menu handler that opens the form whose Type is stored in the clicked item's Tag; the
        /// exact-type test means subclasses of ToolStripMenuItem are silently ignored.
        /// </summary>
        protected void MenuSoaScapeClick(object sender, EventArgs e) {
            if (sender.GetType() == typeof(ToolStripMenuItem)) {
                string warning;
                ToolStripMenuItem caller = sender as ToolStripMenuItem;
                Type frmRequested = caller.Tag as Type;

                // A missing or non-Type Tag gives a null here, and the user gets a warning instead
                // of an exception.
                if (frmRequested == null) {
                    FsB.INFORM_WARNING($"Cannot open the Form type associated with {caller.Text }", null);
                    return;
                }

                // FsB.EnforceForm returns null on failure and fills warning with the reason, which
                // is shown to the user.
                if (FsB.EnforceForm(frmRequested,
                                  out warning) == null) {
                    FsB.INFORM_WARNING($"Cannot open. {warning }", null);
                    return;
                }
            }
        }
        /// <summary>
        /// Stores the offset relative to this form's location. Example: a hints window at (350,
        /// 220) and a form at (300, 200) give an offset of (50, 20), later returned by HintsOffset
        /// on any form.
        /// </summary>
        public void SetHintsOffset(Point location) {
            c_hintsOffset = new Point(location.X - this.Location.X,
                                    location.Y - this.Location.Y);
        }

        //# Service domains for Deployments 
        protected void initializeServiceDomainsCombo(ToolStripComboBox comboServiceDomains) {
            // Refills the combo with every service domain name in SoaBrowser order and preselects
            // FsB.CurrentServiceDomain; if that domain is absent, index 0 is selected, so at least
            // one domain must exist or assigning index 0 to the empty list throws.
            comboServiceDomains.Items.Clear();
            int count = 0;
            int selectIdx = 0;
            foreach (ServiceDomainEntity dom in SoaBrowser.AllServiceDomains) {
                comboServiceDomains.Items.Add(dom.Name);
                // Casting to object forces reference comparison, so only the very same domain
                // instance counts as current, whatever equality operators the entity type defines.
                if ((object)dom == (object)FsB.CurrentServiceDomain) {
                    selectIdx = count;
                }
                ++count;
            }
            comboServiceDomains.SelectedIndex = selectIdx;
        }
        /// <summary>
        /// Intercepts Ctrl+F before the focused control sees it and routes it to FsB.DoMenuFind for
        /// whichever control has focus.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            if (keyData == (Keys.Control | Keys.F)) {
                Control focusControl = FsB.FindFocusedControl(this);
                if (focusControl != null) {
                    FsB.DoMenuFind(focusControl, this);
                }

                // Returns true even when no focused control was found, so the keystroke is
                // consumed either way and never reaches the child control.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Expects choice to hold at least two space-separated tokens; the second becomes the
        /// button caption and is mapped to a realm. The domain combo is shown and enabled only for
        /// Deployed, since only deployed content is domain-specific.
        /// </summary>
        protected Realm realmChanged(string choice,
                                     ToolStripSplitButton button,
                                     ToolStripComboBox comboServiceDomains) {
            // Example: "View RUN" splits into ["View", "RUN"], so name is "RUN", the button reads
            // "RUN" and the realm is Deployed; a choice with no space makes tokens[1] throw.
            string[] tokens = choice.Split(' ');
            string name = tokens[1];
            Realm realm = getRealm(name);
            button.Text = name;

            if (realm == Realm.Deployed) {
                comboServiceDomains.Enabled = true;
                comboServiceDomains.Visible = true;

                return realm;
            }
            comboServiceDomains.Enabled = false;
            comboServiceDomains.Visible = false;

            return realm;
        }
        /// <summary>
        /// Finds the entity behind a tree context-menu click and also reports which tree it came
        /// from; returns null when the sender is not a menu item, no tree is found, nothing is
        /// selected, or the selected node's Tag is not a SoaEntity.
        /// </summary>
        protected SoaEntity GetTreeContextMenuEntity(object sender, out TreeView tree) {
            tree = null;
            ToolStripMenuItem item = sender as ToolStripMenuItem;

            if (item == null)
                return null;

            // ContextMenuStrip derives from ToolStripDropDownMenu, so the exact GetType comparison
            // separates sub-menu items, which carry their tree in Tag, from top-level context-menu
            // items, whose tree is the strip's SourceControl.
            if (item.Owner.GetType() == typeof(ToolStripDropDownMenu))
                tree = item.Tag as TreeView;
            else {
                ContextMenuStrip owner = item.Owner as ContextMenuStrip;
                if (owner == null)
                    return null;
                // Direct cast: a SourceControl that is not a TreeView throws here rather than
                // yielding null.
                tree = (TreeView)owner.SourceControl;
            }
            if (tree == null)
                return null;

            if (tree.SelectedNode == null)
                return null;
            return tree.SelectedNode.Tag as SoaEntity;
        }
        /// <summary>
        /// Case-sensitive substring test with RUN checked before OUT, so a caption containing both
        /// maps to Deployed, and any caption with neither maps to Designed.
        /// </summary>
        protected Realm getRealm(string caption) {
            if (caption.Contains("RUN"))
                return Realm.Deployed;
            if (caption.Contains("OUT"))
                return Realm.Backlog;

            return Realm.Designed;
        }
        /// <summary>
        /// Hook with an empty base body; derived forms override it to react after a change has been
        /// applied elsewhere.
        /// </summary>
        public virtual void InformSomeChangeApplied() {
        }

        // Policy implementation, to be used by the children 
        protected void HideCheckBox(TreeNode node) {
            // Clears the state-image bits of one node through TVM_SETITEM, which removes its
            // checkbox in a tree that shows checkboxes while leaving other nodes unchanged; the
            // node must already have a native handle.
            TVITEM tvi = new TVITEM();
            tvi.hItem = node.Handle;
            tvi.mask = TVIF_STATE;
            tvi.stateMask = TVIS_STATEIMAGEMASK;
            tvi.state = 0;

            // The structure is copied into unmanaged memory because SendMessage takes a raw
            // pointer; SendMessage returns only after the control has processed the message, so
            // freeing right afterwards is in order.
            IntPtr lparam = Marshal.AllocHGlobal(Marshal.SizeOf(tvi));
            Marshal.StructureToPtr(tvi, lparam, false);

            SendMessage(node.TreeView.Handle, TVM_SETITEM, IntPtr.Zero, lparam);
            Marshal.FreeHGlobal(lparam);
        }
        /// <summary>
        /// Context-menu handler that adds a policy node under the selected endpoint node and
        /// selects it; warning stays empty on the silent early returns and is set only when the
        /// selection is not an endpoint.
        /// </summary>
        protected void menuShowPolicy_Click(object sender, EventArgs e, out string warning) {
            ToolStripMenuItem item = sender as ToolStripMenuItem; warning = "";

            if (item == null) return;
            ContextMenuStrip owner = item.Owner as ContextMenuStrip;
            if (owner == null) return;
            TreeView tree = (TreeView)owner.SourceControl;

            if (tree == null) return;
            TreeNode selectedNode = tree.SelectedNode;

            // Only nodes tagged with an EndpointEntity can receive a policy node, so any other
            // selection produces the prompt to select again.
            if (selectedNode == null || selectedNode.Tag == null || (!(selectedNode.Tag is EndpointEntity))) {
                warning = "Please, select a node again ...";
                return;
            }
            // The node returned by FsB.AddPolicyNode is selected and scrolled into view so the
            // user sees what was added.
            TreeNode node = FsB.AddPolicyNode(selectedNode.Tag as EndpointEntity, selectedNode);

            tree.SelectedNode = node;
            node.EnsureVisible();
        }

        #endregion protected methods

        #region assets tree with api connections
        /// <summary>
        /// Lazily fetches the API-only connection choice from FsB once per form instance and reuses
        /// it on later calls.
        /// </summary>
        protected ConnectorDisplayChoice GetDisplayChoice4Api() {
            if (m_apiOnlyConnChoice != null)
                return m_apiOnlyConnChoice;
            m_apiOnlyConnChoice = FsB.GetDisplayChoiceApi();
            return m_apiOnlyConnChoice;
        }

        /// <summary>
        /// Reuses the cached asset choice while its DomainsChoice contains dom; switching to
        /// another domain spawns a new deployed-realm choice for that domain, which replaces the
        /// cache.
        /// </summary>
        protected AssetTreeDisplayChoice GetAssetTreeChoice4Api(ServiceDomainEntity dom) {
            if (m_apiOnlyAssetChoice != null &&
                    m_apiOnlyAssetChoice.DomainsChoice.Contains(dom)) {
                return m_apiOnlyAssetChoice;
            }
            var connChoice = GetDisplayChoice4Api();

            m_apiOnlyAssetChoice = connChoice.SpawnAssetsChoice(Realm.Deployed, dom);
            return m_apiOnlyAssetChoice;
        }
        /// <summary>
        /// Rebuilds the whole API drill-in tree for one domain. A null filter shows every
        /// organization, business unit and application; with a filter, branches without matching
        /// deployments are pruned and infrastructure units are dropped regardless of showInfra. A
        /// null dom is rejected before the tree is touched.
        /// </summary>
        protected void DisplayApiDrillInTree(TreeView tree, ServiceDomainEntity dom, bool showInfra = true, Filter filter = null) {
            if (dom == null) {
                FsB.INFORM_WARNING("Internal error in DisplayApiDrillInTree, dom == null. You need to restart the program!");
                return;
            }

            try {
                // Called for its side effect of filling m_apiOnlyConnChoice before any application
                // node asks GetAssetTreeChoice4Api for it.
                GetDisplayChoice4Api();

                Cursor.Current = Cursors.WaitCursor;
                bool generic = false;
                // The selected entity is captured before Nodes.Clear so the same entity can be
                // reselected after the rebuild.
                SoaEntity curr = tree.SelectedNode == null ? null : tree.SelectedNode.Tag as SoaEntity;

                tree.BeginUpdate();
                tree.Nodes.Clear();

                foreach (var org in SoaBrowser.AllOrganizations) {
                    // Pruning is done top-down with the hasDeploymentsIn overloads, so an
                    // organization node is only created when some application below it would
                    // survive the same filter.
                    if (filter != null && !hasDeploymentsIn(org, dom, filter))
                        continue;
                    TreeNode orgNode = FsB.TreeNodeSoaAssetTop(tree, org);

                    foreach (BusinessUnitEntity bu in org.BusinessUnits) {
                        // Under a filter, infrastructure units are skipped outright, so the
                        // showInfra check that follows only matters when no filter is given.
                        if (filter != null && (bu.Infrastructure || !hasDeploymentsIn(bu, dom, filter)))
                            continue;

                        if (bu.Infrastructure && !showInfra)
                            continue;

                        // generic is always false here, which is passed on for every business unit
                        // node of this tree.
                        TreeNode buNode = FsB.TreeNodeSoaAssetAlt(orgNode, bu, generic);
                        foreach (ApplEntity app in bu.Applications) {
                            if (filter != null && !hasDeploymentsIn(app, dom, filter))
                                continue;

                            TreeNode appNode = FsB.TreeNodeSoaAssetAlt(buNode, app);
                            RedisplayDrillInAppNode(appNode, app, dom, filter);
                        }
                    }
                }
                // FsB.SelectNodeForEntity restores the earlier selection by entity, because the
                // node objects themselves were discarded by the rebuild.
                if (curr != null)
                    FsB.SelectNodeForEntity(tree, curr);
            } catch (Exception ex) {
                OutputLog.PROCESS_EXCEPTION_NOTIFY("Internal error in DisplayApiDrillInTree", ex);
            } finally {
                // EndUpdate sits in finally so the tree repaints and the cursor resets even when
                // building throws and the exception is only logged.
                tree.EndUpdate();
                Cursor.Current = Cursors.Default;
            }
        }

        // Check if there is any endpoint of the application, deployed or not, to the selected domain.
        // We do not drill-in applications not having endpoints under the current domain.
        // The method must be maintained together the method RedisplayDrillInAppNode 
        private bool hasDeploymentsIn(ApplEntity app, ServiceDomainEntity dom, Filter filter) {
            // A null filter accepts everything, matching the unfiltered path of the display
            // methods.
            if (filter == null)
                return true;

            // Non-deployed applications are accepted when any application in their Originated
            // chain qualifies, searched recursively. Example: a backlog app whose designed version
            // has a deployment in dom whose host environment the filter includes returns true
            // through two levels of recursion.
            if (app.EntityRealm != Realm.Deployed) {
                foreach (ApplEntity has in app.Originated) {
                    if (hasDeploymentsIn(has, dom, filter))
                        return true;
                }
            }
            // When no descendant qualifies, the application itself must lie in dom and have a host
            // whose HostingEnv the filter includes; an application with no host never qualifies.
            if (dom != null && app.ServiceDomain != dom)
                return false;
            if (app.Host == null)
                return false;

            return filter.IsIncluded(app.Host.HostingEnv);
        }
        // Check for more special case
        private bool hasDeploymentsIn(BusinessUnitEntity bu, ServiceDomainEntity dom, Filter filter) {
            // A business unit qualifies as soon as one of its applications does; an empty unit
            // under a filter yields false.
            if (filter == null)
                return true;

            foreach (ApplEntity app in bu.Applications) {

                if (hasDeploymentsIn(app, dom, filter))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// An organization qualifies when any of its business units does, so a single matching
        /// deployment keeps the whole org, unit and app path.
        /// </summary>
        private bool hasDeploymentsIn(OrgEntity org, ServiceDomainEntity dom, Filter filter) {
            if (filter == null)
                return true;
            foreach (BusinessUnitEntity bu in org.BusinessUnits) {
                if (hasDeploymentsIn(bu, dom, filter))
                    return true;
            }
            return false;
        }
        // Note: this method has to be maintained together with hasDeploymentsIn
        protected void RedisplayDrillInAppNode(TreeNode outlineNode, ApplEntity outlineApp, ServiceDomainEntity dom, Filter filter = null) {
            // Rebuilds the children of one application node: its policy keys, then each originated
            // version that passes the filter, the version's deployments in dom, and each
            // deployment's provided and consumed services with endpoints shown.
            outlineNode.Nodes.Clear();
            // The asset choice comes from the per-form cache, so repeated calls for the same
            // domain reuse one choice object.
            AssetTreeDisplayChoice dc = GetAssetTreeChoice4Api(dom);

            // A null or empty PolicyKeys list adds no policy nodes.
            if (outlineApp.PolicyKeys != null && outlineApp.PolicyKeys.Count > 0) {
                insertPolicyKeyNodes (outlineApp, outlineNode);
            }

            // Uses the same hasDeploymentsIn test as the tree-level pruning, so a version is drawn
            // here exactly when it kept its parent application in the tree.
            foreach (ApplEntity genApp in outlineApp.Originated) {
                if (filter != null && !hasDeploymentsIn(genApp, dom, filter))
                    continue;

                TreeNode genAppNode = FsB.TreeNodeSoaAssetAlt(outlineNode, genApp);

                foreach (ApplEntity depl in genApp.DeployedInDomain(dom)) {
                    // A deployment without a host passes this test even under a filter; the host
                    // environment is only checked when a host is present.
                    if (depl.Host != null && filter != null && (!filter.IsIncluded(depl.Host.HostingEnv)))
                        continue;

                    TreeNode deplAppNode = FsB.TreeNodeSoaAssetAlt(genAppNode, depl);

                    if (depl.PolicyKeys != null && depl.PolicyKeys.Count > 0) {
                        insertPolicyKeyNodes (depl, deplAppNode);
                    }
                    // Deployed realm and showEndpoints true for providers; consumers are listed as
                    // services rather than links because consumedAsLinks is false.
                    ProvidersBranch(deplAppNode, dc, depl, Realm.Deployed,
                                    dom, true);
                    ConsumersBranch(deplAppNode, depl, Realm.Deployed,
                                    false, dom, true);
                }
            }
        }

        /// <summary>
        /// Adds one node per policy key, tagged with the key itself and using the key's own image
        /// keys, at the top of the given node's children.
        /// </summary>
        private static void insertPolicyKeyNodes(ApplEntity appl, TreeNode applNode) {
            foreach (PolicyKey policyKey in appl.PolicyKeys) {
                TreeNode policyNode = new TreeNode (policyKey.Identification);
                policyNode.ImageKey = policyKey.DisplayImageKey ();
                policyNode.SelectedImageKey = policyKey.DisplaySelectedImageKey ();
                policyNode.Tag = policyKey;
                // Inserting each key at index 0 reverses the list and puts it ahead of any
                // existing children: keys [k1, k2] end up shown as k2, k1.
                applNode.Nodes.Insert (0, policyNode);
            }
        }
        #endregion assets tree with api connections

        #region connections tree

        /// <summary>
        /// Rebuilds the interconnections tree for a realm: organization, business unit, then
        /// applications or composites, each with provider and consumer services and/or data
        /// connectors depending on the choice flags. The Deployed realm needs a domain; any other
        /// realm may pass null.
        /// </summary>
        protected void DisplayInterconnectionsTree(TreeView tree, ConnectorDisplayChoice interconnectionsChoice,
                                                   Realm realm, ServiceDomainEntity dom = null) {
            // Deployed content is always domain-specific, so a null domain for that realm is
            // reported and nothing is redrawn.
            if (realm == Realm.Deployed && dom == null) {
                FsB.INFORM_WARNING("Internal error in DisplayInterconnectionsTree, dom == null, realm = Deployment. Please, restart the program!");
                return;
            }
            // Copied into locals once so every application in the loop is drawn with the same
            // settings.
            bool connectorBranch = interconnectionsChoice.ShowingDataInterconnections;
            bool serviceBranch = interconnectionsChoice.ShowingApiInterconnections;
            bool showEndpoints = interconnectionsChoice.ShowMediatedEndpoints;
            bool showComposites = interconnectionsChoice.ShowOnlyCompositeContainers;
            bool consumedAsLinks = interconnectionsChoice.ShowConsumedAsLinks;

            IComparer nodeSort = null;
            try {
                // The sorter is detached while nodes are added, so insertions are not re-sorted
                // one by one, and put back in finally.
                nodeSort = tree.TreeViewNodeSorter;
                tree.TreeViewNodeSorter = null;
                List<Entity> bucket = new List<Entity>();
                string selection = string.Empty;

                // An active browsing highlight is captured before the rebuild and reapplied by
                // FsB.RecoverHighlighted once the new nodes exist.
                if (FsB.IsBrowsingActive(tree.FindForm(), tree)) {
                    bucket = FsB.BrowsedEntities();
                    selection = FsB.BrowsingCaption;
                }

                FsB.CloseSearchIfActive(this);
                // The connector choice spawns the asset choice for this realm and domain, which
                // supplies the hiding rules and domain list.
                AssetTreeDisplayChoice assetChoice = interconnectionsChoice.SpawnAssetsChoice(realm, dom);
                Cursor.Current = Cursors.WaitCursor;

                // With more than one domain in the choice, node captions are asked to show the
                // domain.
                bool multipleDomains = assetChoice.DomainsChoice.Count > 1;
                SoaEntity curr = tree.SelectedNode == null ? null : tree.SelectedNode.Tag as SoaEntity;

                tree.BeginUpdate();
                tree.Nodes.Clear();

                // apps to != null is to skip the organizations node
                bool area_app = assetChoice.IsShowingComposites;
                bool to_app = assetChoice.IsShowingApplications; // doesn't work for SOA, and there is nothing to show when false

                // do NOT draw consumers of unconnected endpoints, if checked
                bool ignoreConsumer = (!interconnectionsChoice.ShowUnconnected && !serviceBranch);

                // do NOT draw unconnected data connectors, if checked
                bool ignoreUnconnectedData = (!interconnectionsChoice.ShowUnconnected && !connectorBranch);

                // Every organization gets a node even if nothing is found below it.
                foreach (OrgEntity org in SoaBrowser.AllOrganizations) {
                    bool home = org.IsHomeOrganization;
                    TreeNode orgNode = FsB.TreeNodeSoaAssetTop(tree, org);
                    foreach (BusinessUnitEntity bu in org.BusinessUnits) {

                        // Infrastructure units only have content in the Deployed realm, so they
                        // are skipped for Backlog and Designed.
                        if (realm != Realm.Deployed && bu.Infrastructure)
                            continue;

                        // When a unit is hidden (external unit with external units hidden, or
                        // generic unit with generic elements hidden), its applications attach
                        // straight to the organization node instead of losing them.
                        TreeNode buNode = (home || !assetChoice.HideExtBusinessUnits) &&
                                            (!bu.Generic || !assetChoice.HideGenericElts)
                                          ? FsB.TreeNodeSoaAssetAlt(orgNode, bu, multipleDomains) : orgNode;

                        if (area_app) {
                            //methods, such as HasDataConnectorsInDomain may return TRUE, inconsistently with this filter.
                            //The application would be listed twice under the Producer and Consumer.
                            //On the other hand, methods such as HasDataConnectors () must be consistent with this
                            //loop, treating composites the same as applications

                            List<ComponentEntity> assetChildren = new List<ComponentEntity>();
                            // Applications outside a composite, or in a redundant composite, are
                            // listed on their own (as realm versions except in Backlog);
                            // applications of a non-redundant composite collapse into a single
                            // composite entry, added once.
                            foreach (ApplEntity app in bu.Applications) {
                                if (app.Composite == null || app.Composite.IsRedundant)
                                    if (realm == Realm.Backlog)
                                        assetChildren.Add(app);
                                    else
                                        // will add redundant architecture
                                        assetChildren.AddRange(getApplicationsForRealm(app, realm, dom));
                                else if (!assetChildren.Contains(app.Composite))
                                    assetChildren.Add(app.Composite);
                            }
                            // Sorting uses the entities' own comparison, so composites and
                            // applications are interleaved in one ordered list.
                            assetChildren.Sort();

                            //should contain all of them
                            if (ignoreUnconnectedData || ignoreConsumer) {
                                // Entries without the connections being shown are removed before
                                // any nodes are made, so unconnected assets leave no empty nodes.
                                List<ComponentEntity> toRemove = getToRemoveList(assetChildren, ignoreConsumer, ignoreUnconnectedData, realm, dom);
                                assetChildren.RemoveAll(c => toRemove.Contains(c));
                            }

                            // The exact-type test separates composites from plain applications; a
                            // composite either expands into its member applications or carries the
                            // branches itself.
                            foreach (ComponentEntity comp in assetChildren) {
                                if (comp.GetType() == typeof(CompositeApplEntity)) {
                                    CompositeApplEntity composite = comp as CompositeApplEntity;
                                    TreeNode compositeNode = FsB.TreeNodeSoaAssetAlt(buNode, composite, multipleDomains);

                                    // With composite containers shown, each member application (in
                                    // its realm versions outside Backlog) becomes a child node and
                                    // gets its own branches; otherwise the composite node carries
                                    // the branches directly.
                                    if (showComposites) {
                                        List<ApplEntity> applications;

                                        if (realm == Realm.Backlog)
                                            applications = composite.Applications;
                                        else {
                                            applications = new List<ApplEntity>();
                                            foreach (ApplEntity originatedApp in composite.Applications)
                                                applications.AddRange(getApplicationsForRealm(originatedApp, realm, dom));
                                        }
                                        foreach (ApplEntity app in applications) {
                                            TreeNode appNode = FsB.TreeNodeSoaAssetAlt(compositeNode, app, multipleDomains);

                                            if (serviceBranch) {
                                                ProvidersBranch(appNode, assetChoice, app, realm,
                                                                dom, showEndpoints);
                                                ConsumersBranch(appNode, app, realm,
                                                            consumedAsLinks, dom, showEndpoints);
                                            }
                                            if (connectorBranch)
                                                ConnectorsBranch(appNode, app, realm, dom);
                                        }
                                        // Composite nodes are expanded so their member
                                        // applications are visible without a click.
                                        compositeNode.Expand();
                                    } else {
                                        if (serviceBranch) {
                                            ProvidersBranch(compositeNode, assetChoice, composite, realm,
                                                            dom, showEndpoints);
                                            ConsumersBranch(compositeNode, composite, realm,
                                                        consumedAsLinks, dom, showEndpoints);
                                        }
                                        if (connectorBranch)
                                            ConnectorsBranch(compositeNode, composite, realm, dom);
                                    }
                                } else {
                                    TreeNode appNode = FsB.TreeNodeSoaAssetAlt(buNode, comp, multipleDomains);

                                    if (serviceBranch) {
                                        ProvidersBranch(appNode, assetChoice, comp, realm,
                                                        dom, showEndpoints);
                                        ConsumersBranch(appNode, comp, realm,
                                                    consumedAsLinks, dom, showEndpoints);
                                    }
                                    if (connectorBranch)
                                        ConnectorsBranch(appNode, comp, realm, dom);
                                }
                            }
                        } else {
                            // Without composites the unit's applications are used directly; the
                            // removal below operates on this list object obtained from
                            // bu.Applications.
                            List<ApplEntity> applications = bu.Applications;

                            //should contain all of them and composites behind [non-redundant] apps
                            if (ignoreUnconnectedData || ignoreConsumer) {
                                List<ComponentEntity> toRemove = getToRemoveList(applications.ToList<ComponentEntity>(), ignoreConsumer, ignoreUnconnectedData, realm, dom);
                                applications.RemoveAll(a => toRemove.Contains(a));
                            }

                            // Removal is decided on the backlog applications before they are
                            // mapped to designed versions or to deployments in dom.
                            if (realm != Realm.Backlog) {
                                List<ApplEntity> realmApps = new List<ApplEntity>();
                                foreach (ApplEntity origin in applications)
                                    realmApps.AddRange(getApplicationsForRealm(origin, realm, dom));
                                applications = realmApps;
                            }

                            foreach (ApplEntity app in applications) {
                                TreeNode appNode = FsB.TreeNodeSoaAssetAlt(buNode, app, multipleDomains);

                                if (serviceBranch) {
                                    ProvidersBranch(appNode, assetChoice, app, realm,
                                                    dom, showEndpoints);
                                    ConsumersBranch(appNode, app, realm,
                                                    consumedAsLinks, dom, showEndpoints);
                                }
                                if (connectorBranch)
                                    ConnectorsBranch(appNode, app, realm, dom);
                            }
                        }
                    }
                }

                // Highlight and selection are restored only on success; on failure the finally
                // block still re-enables drawing and the sorter.
                FsB.RecoverHighlighted(tree, bucket, selection);
                if (curr != null)
                    FsB.SelectNodeForEntity(tree, curr);
                // The finally block still runs after this return, so EndUpdate and the sorter
                // restore happen on both paths.
                return;
            } catch (Exception ex) {
                OutputLog.PROCESS_EXCEPTION_NOTIFY("Internal error in DisplayInterconnectionsTree", ex);
            } finally {
                tree.EndUpdate();
                // Putting the saved sorter back re-sorts the rebuilt tree according to it.
                tree.TreeViewNodeSorter = nodeSort;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Maps a backlog application to its representatives in the realm: designed versions for
        /// Designed, deployments in dom for any other realm. Backlog callers never ask, so Backlog
        /// falls into the deployment branch here.
        /// </summary>
        private List<ApplEntity> getApplicationsForRealm(ApplEntity origin, Realm realm, ServiceDomainEntity dom = null) {
            // backlog case is covered outside
            if (realm == Realm.Designed)
                // only changes architecture, but not topology
                return origin.Originated;
            else
                // changes both architecture and topology
                return origin.DeployedInDomain(dom);
        }

        /// <summary>
        /// Returns the entities to drop from a listing, without touching the input list. Only one
        /// test applies per call, and hideServConns takes precedence: when it is set entities are
        /// tested for data connectors, otherwise for service connections, both limited to dom in
        /// the Deployed realm.
        /// </summary>
        private List<ComponentEntity> getToRemoveList(List<ComponentEntity> entities, bool hideServConns, bool hideDataConns, Realm realm, ServiceDomainEntity dom = null) {
            List<ComponentEntity> toRemove = new List<ComponentEntity>();

            // Nothing to hide gives an empty list, so callers' RemoveAll becomes a no-op.
            if (!hideServConns && !hideDataConns)
                return toRemove;
            foreach (ComponentEntity comp in entities) {
                if (hideServConns) {
                    if (realm == Realm.Deployed) {
                        if (!comp.HasDataConnectorsInDomain(dom))
                            toRemove.Add(comp);
                    } else
                        if (!comp.HasDataConnectors())
                            toRemove.Add(comp);
                } else {
                    if (realm == Realm.Deployed) {
                        if (!comp.HasServiceConnectionsInDomain(dom))
                            toRemove.Add(comp);
                    } else if (!comp.HasServiceConnections())
                        toRemove.Add(comp);
                }
            }
            return toRemove;
        }
        #endregion

        #region connectors tree

        /// <summary>
        ///   common for tables and connectors trees
        /// </summary>

        protected void DisplayConnectorsTree(TreeView tree, AssetTreeDisplayChoice dc, bool singleDomain) {
            // Rebuilds the connectors tree: one bold node per connector type under the home
            // organization, each connector below it, and role nodes listing the attached
            // applications. With singleDomain, the choice must hold exactly one domain and only
            // deployed connectors of that domain are listed.
            ServiceDomainEntity dom = null;
            if (singleDomain) {
                if (dc.DomainsChoice.Count != 1) {
                    FsB.INFORM_WARNING("Internal error in DisplayConnectorsTree");
                    return;
                }
                dom = dc.DomainsChoice[0];
            }

            try {
                Cursor.Current = Cursors.WaitCursor;
                FsB.CloseSearchIfActive (this);
                bool generic = dc.DomainsChoice.Count > 1;
                SoaEntity curr = tree.SelectedNode == null ? null : tree.SelectedNode.Tag as SoaEntity;

                tree.BeginUpdate();
                Cursor.Current = Cursors.WaitCursor;

                List<Entity> bucket = new List<Entity>();
                string selection = string.Empty;

                if (FsB.IsBrowsingActive(tree.FindForm(), tree)) {
                    bucket = FsB.BrowsedEntities();
                    selection = FsB.BrowsingCaption;
                }
                FsB.CloseSearchIfActive(this);
                tree.Nodes.Clear();

                int neutralImgIdx = tree.ImageList.Images.IndexOfKey("empty");
                // The tree's ImageList must contain the named image; if the key is missing
                // IndexOfKey gives -1 and the first image is used instead.
                int linesImgIdx = tree.ImageList.Images.IndexOfKey("_empty-lines");
                if (linesImgIdx < 0)
                    linesImgIdx = 0;

                // The bold font is created once from the first tree drawn and cached in
                // m_boldFont, so later trees reuse it even if their own font differs.
                Font boldFont = m_boldFont ??= new Font(tree.Font, FontStyle.Bold);

                // All connectors hang under the home organization node, whatever organization
                // their applications belong to.
                TreeNode orgNode = FsB.TreeNodeSoaAssetTop(tree, SoaBrowser.HomeOrganization);

                // Types are listed in the dictionary's enumeration order; the undetermined type
                // never gets a node.
                foreach (var kvp in ConnectorEntity.ConnectorNamesDict) {
                    var connType = kvp.Key;
                    if (connType == ConnType.ctUndetermined)
                        continue;
                    // PubSub and Topic captions are pluralised with a trailing s; every caption
                    // ends in four spaces.
                    string typeCaption = kvp.Value + (connType == ConnType.ctPubSub || connType == ConnType.ctTopic ? "s    " : "    ");

                    List<ConnectorEntity> asChildren;
                    // Without a single domain every connector of the type is listed; otherwise
                    // only deployed connectors whose domain is the chosen one.
                    if (!singleDomain) {
                        asChildren = SoaBrowser.AllConnectors.FindAll(c => (c.Type == connType));
                    } else {
                        asChildren = SoaBrowser.AllDeployedConnectors.FindAll(c => c.Type == connType && c.ServiceDomain == dom);
                    }

                    TreeNode typeNode = orgNode.Nodes.Add(typeCaption,
                                                           typeCaption,
                                                           linesImgIdx,
                                                           linesImgIdx);

                    typeNode.NodeFont = boldFont;
                    typeNode.Tag = connType;

                    // The connector type's offset from ConnectorEntity.ConnTypeBase indexes
                    // ConnectorEntity.ImageIdx, so the image table must have an entry for every
                    // type in the dictionary.
                    int imgIdx = (int)connType - ConnectorEntity.ConnTypeBase;
                    foreach (ConnectorEntity conn in asChildren) {
                        TreeNode connNode = typeNode.Nodes.Add(conn.Name,
                                                           conn.Name,
                                                           ConnectorEntity.ImageIdx[imgIdx],
                                                           ConnectorEntity.ImageIdx[imgIdx]);

                        connNode.Tag = conn;

                        TreeNode plugsNode;

                        // PubSub connectors get Producer and Consumer role nodes, Topic connectors
                        // Publisher and Subscriber; both read SourceApps for the first role and
                        // SinkApps for the second.
                        if (connType == ConnType.ctPubSub) {
                            plugsNode = connNode.Nodes.Add("P",
                                                            "PRODUCER",
                                                            linesImgIdx,
                                                            linesImgIdx);
                            plugsNode.Tag = ApplRole.Producer;
                            foreach (ApplEntity plugApp in conn.SourceApps) {
                                FsB.TreeNodeSoaAssetAlt(plugsNode.Nodes, plugApp,
                                                      plugApp.VerboseName2InDomain);
                            }
                            plugsNode = connNode.Nodes.Add("C",
                                                           "CONSUMER",
                                                           linesImgIdx,
                                                           linesImgIdx);
                            plugsNode.Tag = ApplRole.Consumer;
                            foreach (ApplEntity plugApp in conn.SinkApps) {
                                FsB.TreeNodeSoaAssetAlt(plugsNode.Nodes, plugApp,
                                                      plugApp.VerboseName2InDomain);
                            }
                        } else if (connType == ConnType.ctTopic) {
                            plugsNode = connNode.Nodes.Add("P",
                                                            "PUBLISHER",
                                                            linesImgIdx,
                                                            linesImgIdx);
                            plugsNode.Tag = ApplRole.Publisher;
                            foreach (ApplEntity plugApp in conn.SourceApps) {
                                FsB.TreeNodeSoaAssetAlt(plugsNode.Nodes, plugApp,
                                                      plugApp.VerboseName2InDomain);
                            }
                            plugsNode = connNode.Nodes.Add("C",
                                                           "SUBSCRIBER",
                                                           linesImgIdx,
                                                           linesImgIdx);
                            plugsNode.Tag = ApplRole.Subscriber;
                            foreach (ApplEntity plugApp in conn.SinkApps) {
                                FsB.TreeNodeSoaAssetAlt(plugsNode.Nodes, plugApp,
                                                      plugApp.VerboseName2InDomain);
                            }
                        } else {
                            // Other connector types get four role nodes: Write (SourceApps), Read
                            // (SinkApps), Read and Write (SourceAndSinkApps) and Access
                            // (ConnectedApps), so one application may appear under several of
                            // them.
                            plugsNode = connNode.Nodes.Add("P",
                                                           "Write",
                                                           linesImgIdx,
                                                           linesImgIdx);
                            plugsNode.Tag = ApplRole.WriteConn;
                            foreach (ApplEntity plugApp in conn.SourceApps) {
                                FsB.TreeNodeSoaAssetAlt(plugsNode.Nodes, plugApp,
                                                      plugApp.VerboseName2InDomain);
                            }
                            plugsNode = connNode.Nodes.Add("C",
                                                           "Read",
                                                           linesImgIdx,
                                                           linesImgIdx);
                            plugsNode.Tag = ApplRole.ReadConn;
                            foreach (ApplEntity plugApp in conn.SinkApps) {
                                FsB.TreeNodeSoaAssetAlt(plugsNode.Nodes, plugApp,
                                                      plugApp.VerboseName2InDomain);
                            }
                            plugsNode = connNode.Nodes.Add("PC",
                                                           "Read and Write",
                                                           linesImgIdx,
                                                           linesImgIdx);
                            plugsNode.Tag = ApplRole.ReadWriteConn;
                            foreach (ApplEntity plugApp in conn.SourceAndSinkApps) {
                                FsB.TreeNodeSoaAssetAlt(plugsNode.Nodes, plugApp,
                                                      plugApp.VerboseName2InDomain);
                            }
                            plugsNode = connNode.Nodes.Add("A",
                                                           "ACCESS (unknown)",
                                                           linesImgIdx,
                                                           linesImgIdx);
                            plugsNode.Tag = ApplRole.AccessConn;
                            foreach (ApplEntity plugApp in conn.ConnectedApps) {
                                FsB.TreeNodeSoaAssetAlt(plugsNode.Nodes, plugApp,
                                                      plugApp.VerboseName2InDomain);
                            }
                        }
                    }
                }
                // Only the organization node is expanded; type and connector nodes stay collapsed
                // until opened.
                FsB.RecoverHighlighted(tree, bucket, selection);
                orgNode.Expand();
                return;
            } catch (Exception ex) {
                OutputLog.PROCESS_EXCEPTION_NOTIFY("Internal error in DisplayConnectorsTree", ex);
            } finally {
                tree.EndUpdate();
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion connectors tree

        #region  assets tree

        /// <summary>
        /// Rebuilds the asset tree by organization and business unit, handing each application to
        /// ApplBranch, which draws the levels the choice asks for. Infrastructure units are drawn
        /// only when showInfraApps and policySource are both true, and then by InfraBuBranch.
        /// </summary>
        protected void DisplayAssetTree(TreeView tree, AssetTreeDisplayChoice dc,
                                        bool policySource, bool showInfraApps = true) {
            IComparer nodeSort = null;
            try {
                // The sorter is detached during the build; it is reattached after success, or by
                // the finally block if the build threw first.
                nodeSort = tree.TreeViewNodeSorter;
                tree.TreeViewNodeSorter = null;

                tree.BeginUpdate();
                Cursor.Current = Cursors.WaitCursor;
                List<Entity> bucket = new List<Entity>();
                string selection = string.Empty;

                if (FsB.IsBrowsingActive(tree.FindForm(), tree)) {
                    bucket = FsB.BrowsedEntities();
                    selection = FsB.BrowsingCaption;
                }
                FsB.CloseSearchIfActive(this);
                bool generic = dc.DomainsChoice.Count > 1;

                SoaEntity curr = tree.SelectedNode == null ? null : tree.SelectedNode.Tag as SoaEntity;
                tree.Nodes.Clear();
                // Composite grouping is used only when the choice's entity list includes the
                // composite application type.
                bool to_area = dc.EntitiesToShow.Find(t => t.Item2 == typeof(CompositeApplEntity)) != null;

                foreach (OrgEntity org in SoaBrowser.AllOrganizations) {
                    bool home = org.IsHomeOrganization;

                    TreeNode orgNode = FsB.TreeNodeSoaAssetTop(tree, org);

                    foreach (BusinessUnitEntity bu in org.BusinessUnits) {
                        // BuOrgBranch
                        TreeNode? buNode;
                        // Infrastructure units always end with continue, so they never go through
                        // the ordinary application path below.
                        if (bu.Infrastructure) {
                            if (showInfraApps && policySource) {
                                TreeNode infraBuNode = FsB.TreeNodeSoaAssetAlt(orgNode, bu, generic);
                                InfraBuBranch(bu, dc, infraBuNode);
                            }
                            continue;
                        }
                        // A hidden business unit passes its applications to the organization node
                        // instead of dropping them.
                        buNode = (home || !dc.HideExtBusinessUnits) &&
                                            (!bu.Generic || !dc.HideGenericElts)
                                          ? FsB.TreeNodeSoaAssetAlt(orgNode, bu, generic) : orgNode;
                        // Whether application nodes appear under this unit is decided once per
                        // unit from the choice's entity list.
                        bool showApps = FormAssetSelectDlg.IsDisplayingChild(bu, dc.EntitiesToShow);

                        if (to_area) {
                            List<CompositeApplEntity> composites = new List<CompositeApplEntity>();
                            List<ApplEntity> toapps = new List<ApplEntity>();
                            List<ComponentEntity> assetChildren = new List<ComponentEntity>();

                            // Same grouping as the interconnections tree: applications of a
                            // non-redundant composite are replaced by one composite entry, added
                            // once.
                            foreach (ApplEntity app in bu.Applications) {

                                if (app.Composite == null || app.Composite.IsRedundant)
                                    assetChildren.Add(app);
                                else if (!assetChildren.Contains(app.Composite))
                                    assetChildren.Add(app.Composite);
                            }
                            assetChildren.Sort();

                            foreach (SoaEntity asChild in assetChildren) {
                                if (asChild.GetType() == typeof(CompositeApplEntity)) {
                                    CompositeApplEntity composite = asChild as CompositeApplEntity;
                                    TreeNode atemp = FsB.TreeNodeSoaAssetAlt(buNode, composite, generic);

                                    // Applications inside a composite are drawn under the
                                    // composite node; ApplBranch sees the composite tag on the
                                    // parent and skips its realm-level node shortcuts.
                                    foreach (ApplEntity app in composite.Applications) {
                                        ApplBranch(app, dc, atemp,
                                                        showApps, home, generic, policySource);
                                    }
                                    atemp.Expand();
                                } else {
                                    ApplBranch(asChild as ApplEntity, dc, buNode,
                                               showApps, home, generic, policySource);
                                }
                            }
                        } else {
                            // Without composites each application goes straight to ApplBranch
                            // under the unit node.
                            foreach (ApplEntity app in bu.Applications) {
                                ApplBranch(app, dc, buNode,
                                                  showApps, home, generic, policySource);
                            }
                        }
                    }
                }
                // Reattaching the sorter before FsB.RecoverHighlighted means the tree is already
                // re-sorted when highlights and selection are restored.
                tree.TreeViewNodeSorter = nodeSort;
                FsB.RecoverHighlighted(tree, bucket, selection);

                if (curr != null)
                    FsB.SelectNodeForEntity(tree, curr);
            } catch (Exception ex) {
                OutputLog.PROCESS_EXCEPTION_NOTIFY("Internal error in DisplayAssetsTree", ex);
            } finally {
                // Restores the sorter only when the success path did not already, so on failure
                // the tree still gets its original sorter back.
                if (tree.TreeViewNodeSorter == null)
                    tree.TreeViewNodeSorter = nodeSort;

                tree.EndUpdate();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// For each domain in the choice (taken in SoaBrowser's order), lists the unit's deployed
        /// applications and, under each, the mediated endpoints whose intermediary has the same
        /// name compared case-insensitively, as endpoint branches built from policies.
        /// </summary>
        private void InfraBuBranch(BusinessUnitEntity bu, AssetTreeDisplayChoice dc, TreeNode infraBuNode) {
            foreach (ServiceDomainEntity dom in SoaBrowser.AllServiceDomains) {
                if (dc.DomainsChoice.Contains(dom)) {
                    var apps = bu.DeployedAppsInDomain(dom, Realm.Deployed);
                    List<EndpointEntity> infraEndpoints = allInfraEndpointsInDomain(dom, apps);
                    foreach (var app in apps) {
                        TreeNode deployedAppNode = FsB.TreeNodeSoaAssetAlt(infraBuNode, app, true);
                        // The endpoint list is collected from the same apps, so an endpoint
                        // mediated by another app in the list appears under that app instead;
                        // names are matched, not object references.
                        foreach (var eptApp in infraEndpoints.FindAll(ep => ep.Intermediary.Name.Equals(app.Name,
                                                                            StringComparison.OrdinalIgnoreCase))) {
                            endpointsBranch(deployedAppNode, dc, eptApp, true,
                                            true, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gathers the mediated endpoints of every deployed service of the given applications into
        /// one list; an empty application list yields an empty result.
        /// </summary>
        private List<EndpointEntity> allInfraEndpointsInDomain(ServiceDomainEntity dom, List<ApplEntity> deplApps) {
            List<EndpointEntity> epEntities = new List<EndpointEntity>();
            List<ApplEntity> gApps = dom.ApiGateways.ConvertAll(g => (ApplEntity)g.InfraComponent).ToList();
            List<String> gNames = dom.ApiGateways.ConvertAll(g => g.Name).ToList();

            foreach (ApplEntity app in deplApps) {
                foreach (ServiceEntity svc in app.DeployedServices)
                    epEntities.AddRange(svc.MediatedEndpts);
            }
            return epEntities;
        }
        /// <summary>
        /// Draws one application's branch through three levels: the app, its Originated versions,
        /// and their Originated deployments in the chosen domains. PathSwitch decides where
        /// services hang: Backlog under the app, Designed under each version, Deployed under each
        /// deployment. Returns the app node, or null when no app node was made.
        /// </summary>
        protected TreeNode? ApplBranch(ApplEntity appl, AssetTreeDisplayChoice dc,
                                        TreeNode applParentNode, bool showApps, bool intern,
                                        bool showDom, bool policySource) {

            TreeNode? applNode = null;
            // Infrastructure applications keep their branch but never show app, child or
            // deployment nodes of their own, and the later child tests also turn off for them.
            bool isApp = !appl.Infrastructure;
            bool showable = (!appl.Generic || !dc.HideGenericElts) &&
                            (intern || !dc.HideExtApps);

            //asset being added is :
            //not app-level node if tree view node is composite app
            //AND current branch is backlog OR deployment 
            bool isAreaNode = !(applParentNode.Tag is CompositeApplEntity);
            bool inBacklog = isAreaNode && dc.PathSwitch == Realm.Backlog && isApp,
                    inArch = isAreaNode && dc.PathSwitch == Realm.Designed && isApp;
            bool inDepl = isAreaNode && dc.PathSwitch == Realm.Deployed && isApp;

            //arch app should be in backlog and isApp should be true
            //depl app should be in backlog and isApp should be true
            TreeNode? branchParentNode = applParentNode;
            // Originated levels are shown for internal apps, for consumer apps, or whenever
            // external apps are not hidden.
            bool showOriginated = intern || appl.IsConsumer || !dc.HideExtApps;
            bool showChildren = FormAssetSelectDlg.IsDisplayingChild(appl, dc.EntitiesToShow);
            bool showDeployed = FormAssetSelectDlg.IsDisplayingOriginated(appl, dc.EntitiesToShow)
                                   && showOriginated;

            // Forces every node-creation flag off for infrastructure apps, so their services
            // attach directly to the given parent.
            if (appl.Infrastructure) {
                showApps = false;
                showChildren = false;//do we need show deployed infra apps in their infra home ?
                showDeployed = false;//do we need show deployed infra apps in their infra home ?
            }

            if (showable) {
                //if path switch is arch, then we do NOT show app nodes, but add deployments directly
                if (inBacklog || (showApps && showOriginated)) {
                    applNode = FsB.TreeNodeSoaAssetAlt(branchParentNode, appl, showDom);
                    branchParentNode = applNode;
                }
            }
            // Each version gets a node when the path is Designed or deployments are requested;
            // otherwise its deployments and services attach to the level above.
            foreach (ApplEntity orApp in appl.Originated) {
                // originated nodes tree
                TreeNode? orAppNode = branchParentNode;
                if (showable && (inArch | showDeployed))
                    orAppNode = FsB.TreeNodeSoaAssetAlt(branchParentNode, orApp, showDom);

                bool showOrChildren = FormAssetSelectDlg.IsDisplayingChild(orApp, dc.EntitiesToShow) && isApp;
                bool showOrDeployed = FormAssetSelectDlg.IsDisplayingOriginated(orApp, dc.EntitiesToShow) && showOriginated;

                // Deployments outside the chosen domains are skipped entirely; the rest get a node
                // when the path is Deployed or the version's entity-list test requests it.
                foreach (ApplEntity deployed in orApp.Originated) {
                    if (dc.DomainsChoice.Contains(deployed.ServiceDomain)) {
                        // Notice: orapp goes to service asset, not to service version
                        TreeNode deplAppNode = orAppNode;
                        if (showable && (inDepl || showOrDeployed))
                            deplAppNode = FsB.TreeNodeSoaAssetAlt(orAppNode, deployed, showDom);
                        bool showDeplChildren = FormAssetSelectDlg.IsDisplayingChild(deployed, dc.EntitiesToShow) && isApp;
                        // Example: PathSwitch Deployed under a business unit for a showable,
                        // non-infrastructure app: inDepl is true, so each deployment in the chosen
                        // domains becomes a node and its deployed services are drawn beneath it.
                        if (dc.PathSwitch == Realm.Deployed) {
                            DeployedSvcsBranch(deplAppNode, dc, deployed, showDeplChildren, policySource);
                        }
                    }
                }

                // Designed path: service versions hang under the version node, or under the level
                // above when no version node was made.
                if (dc.PathSwitch == Realm.Designed) {
                    ServiceVerBranch(orAppNode, dc, orApp, showOrChildren, policySource);
                }
            }

            // Backlog path: services hang under the app node, or under the given parent when the
            // app node was skipped.
            if (dc.PathSwitch == Realm.Backlog) {
                ServicesBranch(branchParentNode, dc, appl, showChildren, policySource);
            }
            return applNode;
        }

        //Methods to be used in both Api-only and Connections Forms
        public void ProvidersBranch(TreeNode agentNode, AssetTreeDisplayChoice dc,
                                    AgentEntity agent, Realm realm, ServiceDomainEntity dom = null,
                                    bool showEndpoints = false) {
            // Chooses the service level by realm: service versions for Designed, deployed services
            // for Deployed, base services for Backlog. Service nodes are always shown and the
            // policy source is off.
            if (realm == Realm.Designed) {
                ServiceVerBranch(agentNode, dc, agent, true, false);
            } else if (realm == Realm.Deployed) {
                // A deployed agent shows its own deployed services; a non-deployed agent shows
                // those of each of its applications in dom.
                if (agent.EntityRealm == Realm.Deployed) {
                    DeployedSvcsBranch(agentNode, dc, agent, true, false);
                } else {
                    foreach (ApplEntity? depl in agent.ApplicationsInDomain(dom)) {
                        DeployedSvcsBranch(agentNode, dc, depl, true, false);
                    }
                }
            } else {
                ServicesBranch(agentNode, dc, agent, true, false);
            }
        }
        public void ConsumersBranch(TreeNode agentNode, AgentEntity agent, Realm realm,
                                    bool consumedAsLinks, ServiceDomainEntity dom = null,
                                    bool showEndpoints = false) {

            // Consumed services are listed either as links, carrying endpoint detail in the
            // Deployed realm, or as plain services.
            if (consumedAsLinks)
                consumersBranchWithLinks(agentNode, agent, realm, dom, showEndpoints);
            else
                consumersBranchWithSvcs(agentNode, agent, realm, dom);
        }
        private void consumersBranchWithLinks(TreeNode agentNode, AgentEntity agent, Realm realm,
                                    ServiceDomainEntity dom, bool showEndpoints) {
            // Deployed lists only the agent's links in dom whose consumed endpoint is enabled;
            // other realms list every consumer link.
            List<LinkEntity> originLinks = realm == Realm.Deployed ? agent.LinksAsConsumerInDomain(dom) : agent.LinksAsConsumer();

            foreach (LinkEntity ln in realm == Realm.Deployed ? originLinks.FindAll(l => l.ConsumedEndpoint.IsEnabled) : originLinks) {
                ServiceEntity svc = ln.ConsumedService;
                string text, info;
                // The external test comes first, so an external infrastructure service gets the
                // external codes; the two codes go to FsB.TreeNodeSoaAssetAlt with the node.
                text = svc.IsExternal ? "use" : svc.Infrastructure ? "ius" : "us";
                info = svc.IsExternal ? "uses" : svc.Infrastructure ? "iuss" : "uss";
                string label;
                // Deployed labels are prefixed with the endpoint's intermediary name and
                // resolution path, so two links to one service through different endpoints can be
                // told apart.
                if (realm == Realm.Deployed) {
                    EndpointEntity ept = ln.ConsumedEndpoint;
                    label = "[" + ept.Intermediary.Name + "/" + ept.ResolutionPath + "] <<" +
                            svc.NameAndVersion + " <<" + svc.Application.VerboseName2InDomain;
                } else label = svc.NameAndVersion + " <<" + svc.Application.VerboseName2InDomain;

                FsB.TreeNodeSoaAssetAlt(agentNode.Nodes, ln, label, false, text, info);
            }

        }
        private void consumersBranchWithSvcs(TreeNode agentNode, AgentEntity agent, Realm realm,
                                    ServiceDomainEntity dom) {
            // Deployed lists services consumed in dom, other realms all consumed services; each
            // node is tagged with the service itself.
            var services = realm == Realm.Deployed ? agent.ServicesConsumedInDomain(dom) : agent.ConsumedServices;

            foreach (ServiceEntity svc in services) {
                string text, info;
                text = svc.IsExternal ? "use" : svc.Infrastructure ? "ius" : "us";
                info = svc.IsExternal ? "uses" : svc.Infrastructure ? "iuss" : "uss";

                // In Deployed, a service with no enabled endpoint is left out, since it cannot
                // actually be consumed.
                if (realm == Realm.Deployed && svc.Endpoints.Find(e => e.IsEnabled) == null)
                    continue;

                string label = svc.NameAndVersion + " <<" + svc.Application.VerboseName2InDomain;

                FsB.TreeNodeSoaAssetAlt(agentNode.Nodes, svc, label, false, text, info);
            }

        }
        protected void ConnectorsBranch(TreeNode agentNode, AgentEntity agent, Realm realm, ServiceDomainEntity dom) {
            // Draws one node per connector that has non-API partners, labelled with the agent's
            // roles on it, and under it the other applications attached to that connector.
            foreach (ConnectorEntity con in realm == Realm.Deployed ? agent.ConnectorsInDomain(dom) : agent.Connectors) {
                TreeNode? connNode;
                bool isPubSub = (con.Type == ConnType.ctPubSub || con.Type == ConnType.ctTopic);

                List<ApplRole> roles;
                // GetAllNonApiConnected returns partner application and role pairs and fills
                // roles; no roles means nothing is drawn for that connector.
                List<Tuple<ApplEntity, ApplRole>> asChildren = agent.GetAllNonApiConnected(con, out roles, realm, dom);

                // if children exist, draw the Connector branch
                if (roles.Count != 0) {
                    //maintain the company, theoretally it could have different plugs
                    roles = roles.ToList().Distinct().ToList();

                    // Duplicate roles were dropped just above. One role on a PubSub or Topic
                    // reads, for example, Producer of 'orders'; other types show just the quoted
                    // name.
                    if (roles.Count == 1) {
                        string str = isPubSub ? roles[0].ToString () + " of '" + con.Name + "'" : "'" + con.Name + "'";
                        connNode = FsB.TreeNodeSoaAssetAlt(agentNode.Nodes, con, str);
                    } else {
                        // Several roles on a PubSub or Topic are joined, for example Producer &
                        // Consumer of 'orders'; other types show only the count, such as
                        // (count=2).
                        string str;
                        if (isPubSub)
                            str = String.Join(" & ", roles.ConvertAll(t => t.ToString())) + " of '" + con.Name + "'";
                        else
                            str = "(count=" + roles.Count.ToString() + ")";
                        connNode = FsB.TreeNodeSoaAssetAlt(agentNode.Nodes, con, str);
                    }
                    // Distinct compares tuples by their items, so the same application in the same
                    // role appears once.
                    asChildren = asChildren.ToList().Distinct().ToList();
                    foreach (Tuple<ApplEntity, ApplRole> op in asChildren)
                        if (agent != op.Item1) {
                            string str;
                            if (isPubSub)
                                str = "(" + op.Item2.ToString() + ") " + op.Item1.VerboseName2InDomain;
                            else
                                str = op.Item1.VerboseName2InDomain;
                            FsB.TreeNodeSoaAssetAlt(connNode.Nodes, op.Item1, str);
                        }
                }
            }
        }

        public void ServicesBranch(TreeNode parentNode, AssetTreeDisplayChoice dc,
                                         AgentEntity agent, bool show, bool policySource) {
            // For each service of the agent, draws a service node when show is set (otherwise the
            // previous node stays the parent), its outline consumers if requested, and then its
            // versions through ServiceVerBranch.
            TreeNode? svcNode = parentNode;
            bool infra = agent != null ? agent.Infrastructure : false;
            bool multiDom = dc.DomainsChoice.Count > 1;
            foreach (ServiceEntity svc in agent.Services) {
                if (show) {
                    svcNode = FsB.TreeNodeSoaAssetAlt(parentNode, svc, multiDom);
                }
                // Consumers are drawn under whatever node svcNode currently is, which is
                // parentNode when no service node was made.
                if (FormAssetSelectDlg.IsDisplayingConsumers(svc, dc.EntitiesToShow)) {
                    FsB.ShowOutlineConsumersBranch(svc, svcNode, dc.ShowCompositeConsumers);
                }
                bool showSvcChildren = FormAssetSelectDlg.IsDisplayingOriginated(svc, dc.EntitiesToShow);
                // The choice's entity list decides whether versions get nodes of their own.
                ServiceVerBranch(svcNode, dc, svc, showSvcChildren, policySource);
            }

        }

        public void ServiceVerBranch(TreeNode parentNode, AssetTreeDisplayChoice dc,
                                     SoaEntity entity, bool show, bool policySource) {
            // For each service version of the entity, draws a version node when show is set and
            // the entity is not infrastructure, then its consumers if requested and its deployed
            // services through DeployedSvcsBranch; a null entity counts as an app.
            TreeNode? svcNode = parentNode;
            bool agentIsApp = entity != null ? !entity.Infrastructure : true;
            bool multiDom = dc.DomainsChoice.Count > 1;
            foreach (ServiceEntity svc in entity.ServiceVersions) {
                // Infrastructure entities never get version nodes, so their content attaches to
                // the parent.
                if (show && agentIsApp) {
                    svcNode = FsB.TreeNodeSoaAssetAlt(parentNode, svc, multiDom);
                }
                if (FormAssetSelectDlg.IsDisplayingConsumers(svc, dc.EntitiesToShow)) {
                    FsB.ShowConsumersBranch(svc, svcNode, multiDom);
                }
                bool showSvcChildren = FormAssetSelectDlg.IsDisplayingOriginated(svc, dc.EntitiesToShow);
                DeployedSvcsBranch(svcNode, dc, svc, showSvcChildren, policySource);
            }

        }

        public void DeployedSvcsBranch(TreeNode parentNode, AssetTreeDisplayChoice dc,
                                        SoaEntity entity, bool show, bool policySource) {
            // For each deployed service of the entity that lies in a chosen domain, draws a
            // service node when allowed and then its endpoints, split into categories.
            TreeNode? svcNode = parentNode;
            ApplEntity? thisApp = entity.Application;
            bool agentIsApp = thisApp != null ? !thisApp.Infrastructure : true;
            bool multiDom = dc.DomainsChoice.Count > 1;
            foreach (ServiceEntity depl in entity.DeployedServices) {
                // Services deployed outside the choice's domains are skipped, which keeps
                // multi-domain trees limited to what the user picked.
                if (!dc.DomainsChoice.Contains(depl.ServiceDomain)) {
                    continue;
                }
                if (show && agentIsApp) {
                    svcNode = FsB.TreeNodeSoaAssetAlt(parentNode, depl, multiDom);
                }

                // print endpoints tree only under app node or allowed service node
                bool showDeployedChildren = !agentIsApp || FormAssetSelectDlg.IsDisplayingChild(depl, dc.EntitiesToShow);

                // Every child of the deployed service must be an EndpointDB; any other child type
                // makes Cast throw.
                List<EndpointDB> save = depl.Children.Cast<EndpointDB>().ToList();

                List<EndpointEntity> nearEps, cascadedFromEps, errEps, directEps;

                // Drawn in this order: near endpoints, then consumed direct endpoints, then those
                // in the error category; the cascaded-from list filled by the split is not drawn
                // at this level.
                splitEpListSpecial(save, out nearEps, out cascadedFromEps, out errEps, out directEps);
                foreach (EndpointEntity ep in nearEps) {
                    endpointsBranch(svcNode, dc, ep, showDeployedChildren,
                                    policySource, multiDom);
                }
                foreach (EndpointEntity epc in directEps) {
                    endpointsBranch(svcNode, dc, epc, showDeployedChildren,
                                    policySource, multiDom);
                }
                foreach (EndpointEntity er in errEps) {
                    endpointsBranch(svcNode, dc, er, showDeployedChildren,
                                    policySource, multiDom);
                }
            }
        }

        /// <summary>
        /// Sorts endpoints into four lists and always returns true. Non-direct endpoints are near
        /// when CascadedTo is null, error when cascaded onto a surrogate registry endpoint,
        /// otherwise cascaded-from. Direct endpoints are kept only when ConsumedBy has at least one
        /// entry; unconsumed direct endpoints are dropped.
        /// </summary>
        private bool splitEpListSpecial(List<EndpointDB> endpoints, out List<EndpointEntity> nearEps,
                                        out List<EndpointEntity> cascadedFromEps,
                                        out List<EndpointEntity> errEps, out List<EndpointEntity> directEps) {
            nearEps = new List<EndpointEntity>();
            cascadedFromEps = new List<EndpointEntity>();
            errEps = new List<EndpointEntity>();
            directEps = new List<EndpointEntity>();

            foreach (EndpointDB ept in endpoints) {
                if (!ept.IsDirectEndpoint) {
                    if (ept.CascadedTo == null) {
                        nearEps.Add(ept);
                        continue;
                    } else if (ept.AttachedEndpointRegistry != null && ept.AttachedEndpointRegistry.IsSurrogateEndpoint) {
                        errEps.Add(ept);
                        continue;
                    } else {
                        cascadedFromEps.Add(ept);
                        continue;
                    }
                }
                if (ept.ConsumedBy.Count > 0)
                    directEps.Add(ept);
            }
            return true;
        }
        /// <summary>
        /// Draws one endpoint node when show is set, then its consumers, then recurses into every
        /// endpoint cascaded from it with the same flags, so nesting depth follows the cascade
        /// chain.
        /// </summary>
        private void endpointsBranch(TreeNode? parentNode, AssetTreeDisplayChoice dc, EndpointEntity ep,
                                         bool show, bool policySource, bool showDom) {

            // When show is false, consumers and cascaded endpoints attach to the parent instead of
            // an endpoint node.
            TreeNode epNode = parentNode;
            if (show) {
                epNode = FsB.TreeNodeSoaAssetAlt(parentNode, ep, false);

            }
            if (FormAssetSelectDlg.IsDisplayingConsumers(ep, dc.EntitiesToShow)) {
                // The policy-based consumer view is used only for a policy-source tree and an
                // endpoint with a Tag; consumer nodes go under epNode, while the tree is taken
                // from parentNode.
                if (policySource && ep.Tag != null) {
                    FsB.ShowConsumersBranchFromPolicies(
                                                parentNode.TreeView, epNode,
                                                ep, new List<string>(), showDom, false,
                                                !dc.UndefinedUseAsHost);
                } else {
                    FsB.ShowConsumersBranch(ep, epNode, showDom);
                }
            }

            // A null CascadedFrom ends the recursion.
            if (ep.CascadedFrom != null) {
                foreach (EndpointEntity cs in ep.CascadedFrom) {
                    endpointsBranch(epNode, dc, cs, show, policySource, showDom);
                }
            }
        }

        #endregion  assets tree

        #region on select connections tree 
        /// <summary>
        /// Rebuilds a single-agent connections tree with the agent as root and its provided
        /// services, consumed services and connectors below; the agent must be an AgentEntity or
        /// the casts throw.
        /// </summary>
        protected void PopulateConnectionsTree(ComponentEntity agent, TreeView tree) {
            tree.Nodes.Clear();
            Realm realm = agent.EntityRealm;
            // Only deployed agents carry a domain; other realms pass a null domain.
            ServiceDomainEntity? dom = agent.EntityRealm == Realm.Deployed ? ((AgentEntity)agent).ServiceDomain : null;
            var choice = AssetTreeDisplayChoice.GetInterconnectionsChoice(realm, dom);
            // The choice's domains are replaced with just this agent's domain, a list holding null
            // outside Deployed, so domain filtering in DeployedSvcsBranch matches only that
            // domain.
            choice.DomainsChoice = new List<ServiceDomainEntity> { dom };
            choice.PathSwitch = realm;
            TreeNode orgNode = FsB.TreeNodeSoaAssetTop(tree, agent, false, true);
            ProvidersBranch(orgNode, choice, agent, agent.EntityRealm,
                                ((AgentEntity)agent).ServiceDomain, true);
            ConsumersBranch(orgNode, agent, realm, false, dom, true);
            ConnectorsBranch(orgNode, agent, realm, dom);
            orgNode.Expand();
        }
        #endregion connections tree 

        #region misc forms methods
        /// <summary>
        /// On a right click over a node, selects that node so the context menu acts on it and
        /// returns its Entity tag; any other button, sender or blank area returns false with entity
        /// null.
        /// </summary>
        protected bool treeAnyMenuMouseUp(object sender, MouseEventArgs e, out Entity entity) {
            entity = null;
            if (e.Button != MouseButtons.Right)
                return false;

            TreeView atree = sender as TreeView;
            if (atree == null)
                return false;

            Point clickLocation = new Point(e.X, e.Y);
            TreeNode theNode = atree.GetNodeAt(clickLocation);
            if (theNode != null) {
                TreeNode lastSelected = atree.SelectedNode;
                // Changing SelectedNode here makes later selection-based handlers act on the
                // clicked node instead of the earlier selection.
                atree.SelectedNode = theNode;
                entity = theNode.Tag as Entity;
            }
            return entity != null;
        }

        /// <summary>
        /// Empty base handler, kept so designer wiring can target it.
        /// </summary>
        protected void treeAny_BeforeCheck(object sender, TreeViewCancelEventArgs e) {
        }

        // this is a VERY SPECIAL METHOD !!!
        protected void treeAny_AfterCheck(object sender, TreeViewEventArgs e) {
            // Check rules: group nodes (no Entity tag) can only be checked with Shift held, which
            // copies the state to their direct children; other clicks on them are undone. Entity
            // nodes with Shift held check the span between the selected node and the changed node.
            TreeView tree = sender as TreeView;
            if (tree == null || e.Node == null)
                return;
            var changedNode = e.Node;
            bool check = changedNode.Checked;
            // Node tags that are not entities, or no tag at all, mark grouping nodes such as role
            // or type headers.
            if (changedNode.Tag == null || !changedNode.Tag.GetType().IsAssignableTo(typeof(Entity))) {
                // Only direct children are changed here, and only those whose state differs.
                if (Control.ModifierKeys == Keys.Shift) {
                    foreach (TreeNode node in changedNode.Nodes) {
                        if (node.Checked != check)
                            node.Checked = check;
                    }
                } else {
                    // Setting Checked back to false raises AfterCheck again, which reaches this
                    // branch once more with the node already unchecked.
                    changedNode.Checked = false;
                    return;
                }
            } else {
                if (tree.SelectedNode == null)
                    return;
                // Without Shift a checked entity node changes only itself.
                if (Control.ModifierKeys != Keys.Shift)
                    return;
                this.checkAllSpan(tree, changedNode, check);
            }
        }

        // This method would select the nodes between, if they belong to the same group
        protected void checkAllSpan(TreeView tree, TreeNode node, bool check) {
            // Only works when the selected node and the changed node are siblings; otherwise
            // nothing happens.
            if (node.Parent.Nodes.Contains(tree.SelectedNode)) {
                TreeNode startNode = null;
                // This implementation would select all selected children
                foreach (TreeNode child in node.Parent.Nodes) {
                    // The first of the two end nodes met opens the span. Example: siblings a, b,
                    // c, d with b selected and d checked: b and c are set, and d, already checked,
                    // ends the loop through the early exit.
                    if (child == tree.SelectedNode || child == node) {
                        if (startNode == null) {
                            startNode = child;
                            if (child.Checked != check)
                                child.Checked = check;
                            continue;
                        } else {
                            // a Special early exit
                            if (child.Checked == check)
                                break;

                            child.Checked = check;
                            return;
                        }
                    }
                    // Nodes between the two ends receive the state only after the span has
                    // started.
                    if (startNode != null && child.Checked != check)
                        child.Checked = check;
                }
            }
        }

        ////Methods for drag and drop - in maintab
        protected void tabControl_DragDrop(object sender, DragEventArgs e) {
            // Moves a dragged TabPage from its own TabControl to the drop target, refusing when
            // the source would be left with no tabs.
            if (e.Data.GetDataPresent(typeof(TabPage))) {
                TabPage tab = (TabPage)e.Data.GetData(typeof(TabPage));
                TabControl dest = (TabControl)sender;

                TabControl source = (TabControl)tab.Parent;
                // A control with one tab keeps it, so no TabControl is ever emptied by dragging.
                if (source.TabCount < 2) {
                    FsB.INFORM("Cannot move the last tab!");
                    return;
                }

                source.TabPages.Remove(tab);
                dest.TabPages.Add(tab);
            }
        }
        protected void tabControl_DragEnter(object sender, DragEventArgs e) {
            // Only TabPage data is accepted; anything else shows the no-drop cursor.
            if (e.Data.GetDataPresent(typeof(TabPage))) {
                e.Effect = DragDropEffects.Move;
            } else {
                e.Effect = DragDropEffects.None;
            }
        }
        protected void tabControl_MouseDown(object sender, MouseEventArgs e) {
            TabControl c = (TabControl)sender;
            // The mouse-down point is stored in the control's Tag, so these handlers expect Tag to
            // be free for that use.
            c.Tag = e.Location;
        }
        protected void tabControl_MouseMove(object sender, MouseEventArgs e) {
            TabControl c = (TabControl)sender;
            if (c.SelectedTab == null)
                return;
            if (c.Tag == null)
                return;

            Point oldLocation = (Point)c.Tag;
            // A drag starts after more than 10 pixels of horizontal movement; vertical movement
            // alone never starts one.
            if (Math.Abs(oldLocation.X - e.Location.X) > 10) {
                if (c.TabCount < 2) {
                    FsB.INFORM("Cannot move the last tab!");
                } else {
                    c.DoDragDrop(c.SelectedTab, DragDropEffects.Move);
                }
                // Clearing the stored point means one press starts at most one drag.
                c.Tag = null;
            }
        }

        protected void tabControl_MouseUp(object sender, MouseEventArgs e) {
            TabControl c = (TabControl)sender;
            // Releasing the mouse drops any pending drag start and lets the derived form clear its
            // warning.
            c.Tag = null;
            clearWarning();
        }

        /// <summary>
        /// Empty hook; derived forms override it to clear whatever warning they display.
        /// </summary>
        protected virtual void clearWarning() {
        }

        // Highlightening for Data grid
        protected void HighlightVerGridRow(ApplEntity app, DataGridViewRow row) {
            // Deployed applications get one background shade, non-deployed applications with
            // several deployments another; every other row keeps its existing color, since nothing
            // resets it.
            if (app.EntityRealm == Realm.Deployed) {
                row.DefaultCellStyle.BackColor = Color.FromArgb(209, 252, 174); // light green

            } else if (app.HasMultipleDeployments()) {
                row.DefaultCellStyle.BackColor = Color.FromArgb(217, 236, 201); // stronger green
            }
        }

        // --------------------- Grid Filtering
        protected Filter GetGridColumntFilter(DataGridView grid) {
            // Returns the grid's filter, creating and storing an empty one on first use, so each
            // grid keeps its own column filter for the life of the form.
            Filter? filter;

            if (!m_gridFilters.TryGetValue(grid, out filter)) {
                filter = new Filter();
                m_gridFilters.Add(grid, filter);
            }

            return filter;
        }
        protected void PromptGridColumnSelection(ToolStripButton invoker, DataGridView grid) {
            // Shows the column picker built from the header texts, stores the chosen filter for
            // the grid and updates column visibility and the button caption; Cancel leaves both
            // filter and grid unchanged.
            var filter = GetGridColumntFilter(grid);

            List<string> columnNames = new List<string>();

            foreach (DataGridViewColumn column in grid.Columns) {
                columnNames.Add(column.HeaderText);
            }

            using (FormFilter form = new FormFilter(columnNames.Cast<object>().ToList(), filter)) {
                form.Heading("Select columns to show");

                // Only Cancel aborts; any other dialog result takes form.Selection as the new
                // filter.
                if (form.ShowDialog(this) == DialogResult.Cancel)
                    return;

                filter = form.Selection;
                m_gridFilters[grid] = filter;
            }
            ApplyColumnsFiltering(grid, invoker);

            if (filter == null || !filter.IsActive) {
                // Resetting
                foreach (DataGridViewColumn column in grid.Columns) {
                    column.Visible = true;
                }
                invoker.ForeColor = Color.Gray;
                invoker.Text = "All Columns (no filter)";
                invoker.Invalidate(); // repaint
            } else {
                // Implementing the filter
                foreach (DataGridViewColumn column in grid.Columns) {
                    // Columns named in the selection take filter.Inclusion as their visibility and
                    // all others filter.Exclusion, so one selection serves both include and
                    // exclude modes.
                    if (filter.Selection.Contains(column.HeaderText))
                        column.Visible = filter.Inclusion;
                    else
                        column.Visible = filter.Exclusion;
                }
                invoker.Text = "Columns Filter Active!";
                invoker.ForeColor = Color.Black;
                invoker.Invalidate(); // repaint
            }
        }

        protected void ApplyColumnsFiltering(DataGridView grid, ToolStripButton? invoker) {
            // Applies the grid's stored filter: a null or inactive filter shows every column and
            // greys the button, otherwise visibility follows the selection. Exceptions are logged
            // rather than thrown, and the button is optional.
            try {
                Cursor.Current = Cursors.WaitCursor;
                var filter = GetGridColumntFilter(grid);

                if (filter == null || !filter.IsActive) {
                    // Resetting
                    foreach (DataGridViewColumn column in grid.Columns) {
                        column.Visible = true;
                    }
                    if (invoker != null) {
                        invoker.ForeColor = Color.Gray;
                        invoker.Text = "All Columns (no filter)";
                        invoker.Invalidate(); // repaint
                    }
                } else {
                    // Implementing the filter
                    foreach (DataGridViewColumn column in grid.Columns) {
                        // Columns are matched by HeaderText, so renaming a header changes which
                        // filter entries apply to it.
                        if (filter.Selection.Contains(column.HeaderText))
                            column.Visible = filter.Inclusion;
                        else
                            column.Visible = filter.Exclusion;
                    }
                    if (invoker != null) {
                        invoker.Text = "Columns Filter Active!";
                        invoker.ForeColor = Color.Black;
                        invoker.Invalidate(); // repaint
                    }
                }
            } catch (Exception ex) {
                OutputLog.PROCESS_EXCEPTION("Internal error", ex);
            } finally {
                Cursor.Current = Cursors.Default;
            }
        }
        protected void ReApplyColumnsFiltering(DataGridView grid) {
            // Re-applies the stored filter after a grid has been refilled, using the button
            // GetColumnFilterButton finds, or none.
            ToolStripButton? button = GetColumnFilterButton(grid);

            ApplyColumnsFiltering(grid, button);
        }
        protected virtual ToolStripButton? GetColumnFilterButton(DataGridView grid) {
            // Finds the filter button for a grid placed directly on a TabPage: the first ToolStrip
            // among the page's controls, and in it the first button whose text contains
            // GridColumns, ignoring case. Any other parent gives null.
            Control? curr = grid.Parent;

            if (!(curr is TabPage))
                return null;
            foreach (Control control in curr.Controls) {
                if (control is ToolStrip) {
                    foreach (ToolStripItem titem in (control as ToolStrip).Items) {
                        if (titem is ToolStripButton
                                && titem.Text.Contains("GridColumns",
                                                     StringComparison.InvariantCultureIgnoreCase)) {
                            return titem as ToolStripButton;
                        }
                    }
                    // Only the first ToolStrip found is searched.
                    break; // Just one toolstrip is expected
                }
            }
            return null;
        }
        protected virtual DataGridView? GetGridForButton(ToolStripButton sender) {
            // Walks up from the button's ToolStrip through its parents to the first TabPage that
            // holds a DataGridView, and returns that grid; null when none is found or when the
            // grid has no columns or rows, after logging or telling the user.
            if (sender == null || sender.Owner == null) return null;
            var parent = sender.Owner.Parent;
            DataGridView? grid = null;

            // TabPages without a grid are passed over and the climb continues until the parent
            // chain ends.
            while (parent != null && grid == null) {
                if (parent is TabPage) {
                    foreach (Control control in (parent as TabPage).Controls) {
                        if (control is DataGridView) {
                            grid = control as DataGridView;
                            break;
                        } else if (grid != null)
                            break;
                    }
                    if (grid != null)
                        break;
                }
                parent = parent.Parent;
            }

            if (grid == null) {
                OutputLog.LOG_NOTIFY("Unable to identify grid", OutputLog.LOG_TYPE.LT_SEV1);
                return null;
            }
            // A grid with no rows or columns is refused, since there would be nothing to filter,
            // and the user is asked to refresh.
            if (grid.Columns.Count == 0 || grid.Rows.Count == 0) {
                FsB.INFORM("Grid display is empty - please refresh!");
                return null;
            }
            return grid;
        }
        // drag and dropping rows in grids
        protected virtual void dataGridViewAny_MouseDown(object sender, MouseEventArgs e) {
            // Records the press position and, for a plain click on a real row, stores the drag
            // payload in the grid's Tag: a list of the selected rows' entities when several rows
            // are selected, otherwise the clicked row's Tag.
            DataGridView grid = (DataGridView)sender;
            m_dragX = e.X;
            m_dragY = e.Y;

            int rowIndex = grid.HitTest(m_dragX, m_dragY).RowIndex;
            // Header clicks give -1 and are ignored; the upper bound excludes the empty new-row
            // position.
            if (rowIndex < 0 || rowIndex >= grid.Rows.Count) { // empty last row might be targeted
                return;
            }
            // With Ctrl or Shift held the press is treated as a selection change and no payload is
            // stored.
            if (Control.ModifierKeys != Keys.Control &&
                    Control.ModifierKeys != Keys.Shift) {
                if (grid.SelectedRows.Count > 1) {
                    List<Entity> ents = new List<Entity>();
                    foreach (DataGridViewRow row in grid.SelectedRows) {
                        ents.Add(row.Tag as Entity);
                    }
                    grid.Tag = ents;
                } else {
                    DataGridViewRow row = grid.Rows[rowIndex];
                    grid.Tag = row.Tag;
                }
            }
        }
        protected virtual void dataGridViewAny_MouseMove(object sender, MouseEventArgs e) {
            DataGridView grid = (DataGridView)sender;
            if (grid == null)
                return;

            // A drag starts only while the left button is held, a payload exists, and the pointer
            // has moved more than 5 pixels on either axis from the press.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && grid.Tag != null) {
                object entity = grid.Tag as object;
                if (Math.Abs(e.X - m_dragX) > 5 || Math.Abs(e.Y - m_dragY) > 5) {
                    // The payload is offered as a link, not a move; the Tag is cleared after
                    // DoDragDrop returns so one press yields one drag.
                    grid.DoDragDrop(entity, DragDropEffects.Link);
                    grid.Tag = null;
                }
            }
        }
        protected virtual void dataGridViewAny_MouseUp(object sender, MouseEventArgs e) {
            DataGridView grid = sender as DataGridView;
            // Dropping the payload on release stops a later move from starting a stale drag.
            grid.Tag = null;
            clearWarning();
        }

        protected void gridLoaded(DataGridView grid, DataGridViewCellEventHandler? eValChanged = null) {
            // Finishes loading a grid: optionally hooks a value-changed handler, turns on
            // auto-sizing of rows, columns and headers, lets the last column fill spare width,
            // then shows the grid.
            if (eValChanged != null) {
                grid.CellValueChanged += eValChanged;
            }
            grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            grid.RowHeadersVisible = true;
            grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            // the last column is left to be stratched to whatever remains from the display window
            int[] colWidths = getColumnWidths(grid);

            // Example: column widths 100, 150 and 200 sum to 450; a 600-pixel grid has room left,
            // so the last column fills it. The grid needs at least one column here.
            if (grid.Width > colWidths.Sum()) {
                grid.Columns[grid.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            grid.ResumeLayout();
            grid.Visible = true;
        }
        protected void gridLoaded(DataGridView grid, GridDefinition def, int[] previousWidths = null) {
            // Finishes loading a grid described by a GridDefinition: fixes widths per column type
            // from previousWidths or computed preferences, then reapplies the sort that was active
            // before loading.
            grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            grid.RowHeadersVisible = true;
            grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            int colCount = def.ColNames.Count;
            // Sort order and column are read before widths and modes change so the same sort can
            // be reapplied afterwards.
            SortOrder sortOrder = grid.SortOrder;
            int colSortedIdx = grid.SortedColumn == null ? -1 : grid.SortedColumn.Index;

            // the last column is left to be stratched to whatever remains from the display window
            int[] colWidths = previousWidths != null ? previousWidths : prefferedColWidths(grid, def);

            // Only the first ColNames.Count columns are sized; the grid and the widths array must
            // have at least that many entries.
            for (int i = 0; i < colCount; i++) {
                DataGridViewColumn column = grid.Columns[i];
                column.Resizable = DataGridViewTriState.True;
                GridCellCode code = def.ColTypes[i];
                if (code == GridCellCode.gccString || code == GridCellCode.gccOwnedIcon ||
                        code == GridCellCode.gccStringList) {
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    column.Width = colWidths[i];
                } else if (code == GridCellCode.gccEntityName) {
                    // An entity-name column that is auto-sized is switched to Fill; one with
                    // auto-size None keeps a fixed width.
                    if (column.AutoSizeMode != DataGridViewAutoSizeColumnMode.None)
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    else
                        column.Width = colWidths[i];
                    column.Resizable = DataGridViewTriState.True;
                } else {
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    column.Width = colWidths[i];
                }
            }

            // When the sized columns leave spare width, the last defined column fills it.
            if (grid.Width > colWidths.Sum()) {
                grid.Columns[colCount - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            // Re-sorting has to be done after the grid is filled!
            switch (sortOrder) {
                // The sort is reapplied to the column index saved earlier; with no previous sort
                // the default case leaves rows as loaded.
                case SortOrder.Ascending:
                    grid.Sort(grid.Columns[colSortedIdx], ListSortDirection.Ascending);
                    break;
                case SortOrder.Descending:
                    grid.Sort(grid.Columns[colSortedIdx], ListSortDirection.Descending);
                    break;
                default: break;

            }
            grid.ResumeLayout();
            grid.Visible = true;
        }
        protected int[] getColumnWidths(DataGridView grid) {
            // Snapshot of the current column widths in column order, for example to pass back as
            // previousWidths on the next load.
            int[] colWidths = new int[grid.Columns.Count];

            for (int i = 0; i < grid.Columns.Count; i++) {
                colWidths[i] = grid.Columns[i].Width;
            }

            return colWidths;
        }

        // gives entity name columns 1/3 of the grid width, text columns their header width
        // and all other columns 1/5 of the grid width
        private int[] prefferedColWidths(DataGridView grid, GridDefinition def) {
            // Entity-name columns get a third of the grid width, text-like columns their header's
            // preferred width, others a fifth. If the total exceeds 1.5 times the grid width, all
            // shrink to about 1.4 times. Example: grid 900, two name columns (300) and five others
            // (180) total 1500, so ratio 1500/1260 gives about 252 and 151.
            int[] colWidths = new int[grid.Columns.Count];
            double gridWidth = grid.Width;

            double colWidthsSum = 0;
            for (int i = 0; i < grid.Columns.Count; i++) {
                int colWidth;
                GridCellCode code = def.ColTypes[i];
                if (code == GridCellCode.gccEntityName) {
                    colWidth = (int)(gridWidth / 3);
                } else if (code == GridCellCode.gccString || code == GridCellCode.gccOwnedIcon ||
                        code == GridCellCode.gccStringList) {
                    colWidth = grid.Columns[i].GetPreferredWidth(DataGridViewAutoSizeColumnMode.ColumnHeader, true);
                } else {
                    colWidth = (int)(gridWidth / 5);
                }
                colWidthsSum += colWidth;
                colWidths[i] = colWidth;
            }

            if (colWidthsSum > gridWidth * 1.5) {
                // shrink all columns proportionally
                double shrinkRatio = colWidthsSum / (gridWidth * 1.4);
                for (int i = 0; i < grid.Columns.Count; i++) {
                    colWidths[i] = (int)(colWidths[i] / shrinkRatio);
                }
            }
            return colWidths;
        }

        //# Access from web views
        protected void webViewClientCertificateRequested (CoreWebView2ClientCertificateRequestedEventArgs args,
                                                          SoaScapeAuth auth) {
            try {
                // Picks a client certificate for WebView2: the only offered one, else the one
                // whose thumbprint matches the configured default, else the last offered; with
                // none offered the request is marked handled with no certificate chosen.
                var certs = args.MutuallyTrustedCertificates;

                if (certs.Count() == 1) {
                    var certificate = certs.LastOrDefault();
                    certificate.ToX509Certificate2 ();
                    args.SelectedCertificate = certificate;
                    args.Handled = true;
                    return;
                }

                if (certs.Count () > 1) {
                    // Without a configured default certificate the last offered certificate is
                    // used.
                    X509Certificate2 defaultCertificate = auth.GetCertificate ();

                    if (defaultCertificate == null) {
                        args.SelectedCertificate = certs.LastOrDefault ();
                        args.Handled = true;
                        return;
                    }

                    foreach (var cert in certs) {
                        // Thumbprint comparison is ordinal and case-sensitive, so both sides must
                        // use the same hex casing to match.
                        if (cert.ToX509Certificate2 ().Thumbprint.Equals(defaultCertificate.Thumbprint)) {
                            args.SelectedCertificate = cert;
                            args.Handled = true;
                            return;
                        }
                    }

                    args.SelectedCertificate = certs.LastOrDefault ();
                    args.Handled = true;
                } else
                    args.Handled = true;

            } catch (Exception ex) {
                OutputLog.PROCESS_EXCEPTION ($"webViewClientCertificateRequested event", ex);
            }
        }
        protected void webViewBasicAuthenticationRequested(CoreWebView2BasicAuthenticationRequestedEventArgs args, SoaScapeAuth auth) {
            try {
                args.Response.UserName = string.IsNullOrEmpty(auth.Domain) ?
                                                            auth.UserId : $@"{auth.Domain}\{auth.UserId}";

                bool pwdDefined;
                args.Response.Password = auth.GetPassword(out pwdDefined);
                // A missing password is only logged; the response still carries whatever
                // GetPassword returned.
                if (!pwdDefined) {
                    OutputLog.LOG("webView_BasicAuthenticationRequested password not set",
                         OutputLog.LOG_TYPE.LT_SEV1);
                }
                return;
            } catch (Exception ex) {
                OutputLog.PROCESS_EXCEPTION ($"webView_BasicAuthenticationRequested event", ex);
            }
        }
        #endregion misc forms methods

        #region event arguments                      
        //Grid filtering for columns
        protected virtual void buttonFilterGridColumnsAny_Click(object sender, EventArgs e) {
            // Resolves the grid belonging to the clicked filter button and opens the column
            // picker; non-button senders and unresolved grids are ignored.
            if (!(sender is ToolStripButton)) return;

            DataGridView? grid = GetGridForButton(sender as ToolStripButton);

            if (grid == null) return;

            PromptGridColumnSelection(sender as ToolStripButton, grid);
        }
        //allow opening files and directories from the data grid
        protected virtual void propertyGrid_CellClick(object sender, DataGridViewCellEventArgs e) {
            // Opens a file, folder or web address from a property grid: a click in the first
            // column whose cell Tag text starts with inf takes the second column's value as the
            // target.
            DataGridView grid = sender as DataGridView;
            if (grid == null)
                return;

            // Check if the clicked cell is valid
            if (e.RowIndex < 0)
                return;

            // Only first-column cells can trigger opening; row headers give a negative row index
            // and were rejected above.
            if (e.ColumnIndex == 0) {
                DataGridViewCell curr = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (curr.Tag == null || !curr.Tag.ToString().StartsWith("inf"))
                    return;

                string url = grid.Rows[e.RowIndex].Cells[1].Value.ToString();

                bool webAvailable = Uri.IsWellFormedUriString(url,
                                              UriKind.Absolute) ? true : false;

                // The target is handed to FsB.ExecuteShell only when it is an existing file or
                // folder or a well-formed absolute URI; anything else just informs the user.
                if (File.Exists(url) || Directory.Exists(url) || webAvailable) {
                    FsB.ExecuteShell(url);
                } else {
                    FsB.INFORM("Link is neither an existing file/directory path nor a valid URL");
                }
            }
        }
        #endregion event arguments

        #region Component model methods
        public ComponentCollection GetComponentCollection() {
            // Without a designer container, the form's component-typed fields are collected by
            // reflection and wrapped in a new collection on each call; otherwise the container's
            // components are returned.
            if (components == null) {
                IComponent[] array = EnumerateComponents ().ToArray<Component> ();
                return new ComponentCollection(array);
            }
            return components.Components;
        }
        /// <summary>
        /// Reads fields of the runtime type; GetFields does not return private fields declared in
        /// base classes, and null fields are skipped.
        /// </summary>
        private IEnumerable<Component> EnumerateComponents()
            => from field in GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
               where typeof(Component).IsAssignableFrom(field.FieldType)
               select new { field, component = (Component)field.GetValue(this) } into a
               where a.component != null
               select a.component;

        public void SetInvokeOnEnable(Action act) {
            // Replaces any earlier action; EnableControlsAndActivate runs it after re-enabling the
            // form.
            this.m_invokeOnEnable = act;
        }
        public void ToggleControls(object sender, EventArgs e) {
            // Flips each direct child control on its own, so controls that started in different
            // states stay opposite to each other.
            foreach (Control ctrl in this.Controls) {
                ctrl.Enabled = !ctrl.Enabled;
            }
        }
        public void DisableControls(object sender, EventArgs e) {
            // Disables only direct children; nested controls inherit the disabled state through
            // their parents.
            foreach (Control ctrl in this.Controls) {
                ctrl.Enabled = false;
            }
        }
        /// <summary>
        /// Empty hook; derived forms override it to show whether the clipboard holds content.
        /// </summary>
        public virtual void UpdateClipboardDisplay(bool notEmpty) {
        }

        /// <summary>
        /// Only used by the command window, to allow updating context menus of other applications
        /// </summary>
        /// <param name="realm"></param>
        /// <param name="dom"></param>
        /// <param name="bucket"></param>
        /// <param name="selection"></param>
        public virtual void EnforceTree(Realm realm, ServiceDomainEntity? dom = null, List<Entity>? bucket = null,
                                       string selection = "") {
        }

        public void EnableControlsAndActivate(object sender, EventArgs e) {
            // Enables every direct child, activates the form and then runs the stored enable
            // action, if any.
            foreach (Control ctrl in this.Controls) {
                ctrl.Enabled = true;
            }
            this.Activate();
            if (this.m_invokeOnEnable != null)
                this.m_invokeOnEnable();
        }

        protected override void Dispose(bool disposing) {
            // Disposes the designer container only when one exists, then lets the base form
            // release its handle and controls.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Base designer settings: font-based auto-scaling and an 800 by 450 client area, which
        /// derived forms' own designer code can override.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Name = "FormRoot";
            this.Text = "FormBase";
            this.ResumeLayout(false);
        }
        #endregion Component model methods
    } // of public class FormRoot
}
