/*
 * Lets the user build a list of agent entities by dropping tree nodes or entities onto a tree
 * view. The list is then either validated and shown in a graphic view, or, through the ArchiMate
 * panel, turned into an export subset that is passed to ArchiReconciler when the window closes.
 * The top-level tree nodes are the working list: getUserInput reads them, pushUndoStack takes
 * snapshots of them, and redisplayTree rebuilds them from a snapshot or from a given list.
 * verifyInput is the shared validation step and settles m_realm and m_domain, which
 * doArchiCompleted and openGraphics then read. Only SetArchi makes the ArchiMate panel visible,
 * but every close not started by the Close button runs doArchiCompleted, whichever panel is
 * showing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SoaScapeLib;
using System.Text;
using System.Drawing;
using ArchiMateExchange;

namespace SoaGui

{
    public class FormAgentMultiSelect : FormFloatingControl
    {
        /// <summary>
        /// Realm used for validation and for the graphic or subset. SetArchi sets it, and
        /// verifyInput can overwrite it on every run.
        /// </summary>
        Realm m_realm;
        /// <summary>
        /// Service domain for the Runtime realm. It stays null until SetArchi handles a runtime
        /// definition or verifyInput picks a domain.
        /// </summary>
        ServiceDomainEntity m_domain;
        /// <summary>
        /// Set only by the Close button, so that FormClosing skips building the subset.
        /// </summary>
        bool m_forcefullyClosing;

        /// <summary>
        /// Only builds the controls. The window size, the tree images and the domain combo are left
        /// as the designer set them.
        /// </summary>
        public FormAgentMultiSelect()
        {
            this.InitializeComponent();
        }

        public FormAgentMultiSelect(Control inputControl, FormRoot owner) : base(inputControl, owner){

            this.InitializeComponent();

            // The window is cut off 6 pixels below panelGraphIf. With the designer layout (y 317,
            // height 139) that gives 462. m_size is kept so that the Shown handler can apply it
            // again.
            int ymax = this.panelGraphIf.Location.Y + this.panelGraphIf.Height + 6;
            this.m_size = new System.Drawing.Size(this.Width, ymax);
            this.Size = this.m_size;

            this.treeView1.ImageList = FsB.MasterForm.TreeImageListOne();

            // panelArchi takes the same slot as panelGraphIf, so the window height fits either
            // one. SetArchi swaps which one is visible.
            this.panelArchi.Location = this.panelGraphIf.Location;
            this.panelArchi.Visible = false;
            this.initializeServiceDomainsCombo();
        }

        /// <summary>
        /// Swaps in the ArchiMate panel and presets the three subset check boxes. When not
        /// importing, the merged and explicit boxes are locked to "explicit only". The context box
        /// always starts checked.
        /// </summary>
        public void SetArchi(ArchiMateExchange.ArchiRepDef def, bool importing){

            this.panelArchi.Visible = true;
            this.panelGraphIf.Visible = false;

            this.checkContext.Checked = true;
            if (importing){
                this.checkMerged.Checked = false;
                this.checkMerged.Enabled = true;

                this.checkExplicit.Checked = true;
                this.checkExplicit.Enabled = true;
            }
            else {
                this.checkMerged.Checked = false;
                this.checkMerged.Enabled = false;

                this.checkExplicit.Checked = true;
                this.checkExplicit.Enabled = false;

                this.label2.Text="The two above check boxes are disabled because we are not importing.";
            }

            string info_text = "Drag entities to here to make a selection (enforced realm: ";
            // A runtime definition fixes the domain: the combo, m_domain and the locked domain
            // check box all point to it. Otherwise the realm is Functional and the domain controls
            // stay as they are.
            if (def.Runtime){

                ServiceDomainEntity defDomain = SoaBrowser.GetServiceDomain(def.ServiceDomain);
                this.comboDomains.SelectedItem = defDomain;
                m_domain = defDomain;
                // checkDomain sits on the hidden panelGraphIf but verifyInput still reads it.
                // Because it is disabled, verifyInput skips its "deployed Applications" prompt, so
                // functional applications are swapped for their deployments in this domain without
                // asking.
                this.checkDomain.Enabled = false;
                this.checkDomain.Checked = true;
                this.label1.Text = info_text + def.ServiceDomain + ")";
                m_realm = Realm.Runtime;
            }
            else{
                this.label1.Text = info_text + "FUNCTIONAL)";
                m_realm = Realm.Functional; 
            }
        }

        /// <summary>
        /// Imported applications that the merged check box adds to or removes from the tree.
        /// </summary>
        List<AgentEntity> m_archiInput = new List<AgentEntity>();

        public void AddArchiInputAgents(List<AgentEntity> archiInput){
            // Keeps the caller's list itself rather than a copy.
            this.m_archiInput = archiInput; 
        }

        /// <summary>
        /// A single result object reused on every close attempt. Each run of doArchiCompleted
        /// overwrites its fields. A failed run may leave some fields set, but SetSubset is not
        /// called for it.
        /// </summary>
        private ArchiSubsetDef m_archiResult = new ArchiSubsetDef();

        /// <summary>
        /// Runs from FormClosing; returning false cancels the close. An empty tree with the merged
        /// box off ends with NoSubset. With the merged box on and the tree emptied, verifyInput
        /// fails and the window stays open. Otherwise the selection is flattened to applications at
        /// full depth, and the applications, services and connectors for the subset are gathered.
        /// </summary>
        private bool doArchiCompleted(){

            if (treeView1.Nodes.Count == 0 && !checkMerged.Checked){
                ArchiReconciler.SetSubset(new ArchiSubsetDef(ExportSubset.NoSubset));
                return true;
            }

            List<AgentEntity> selectedAgents = getUserInput();
            m_archiResult.SelectedAgents = selectedAgents;

            // Each check box adds one flag. For example, explicit plus context with merged off
            // gives TopLevelSelected | Context.
            ExportSubset explicitBits =  checkExplicit.Checked? ExportSubset.TopLevelSelected : ExportSubset.NoSubset;               
            ExportSubset mergedBits =  checkMerged.Checked? ExportSubset.Merged : ExportSubset.NoSubset;               
            ExportSubset contextBits =  checkContext.Checked? ExportSubset.Context : ExportSubset.NoSubset;               
            m_archiResult.Selection = explicitBits | mergedBits | contextBits;

            List<AgentEntity> entitiesToShow;
            bool ok = verifyInput(selectedAgents, out entitiesToShow, true);
            // Realm and domain are stored whether or not validation passed.
            m_archiResult.Realm =  m_realm;
            m_archiResult.ServiceDomain = m_domain;
            if (!ok){
                return false;
            }
      
            // expand is true, so verifyInput replaced each aggregate with its full-depth
            // Applications before this cast.
            m_archiResult.SelectedApps = entitiesToShow.Cast<ApplEntity>().ToList();

            // With context, ModelBuilder works out the surrounding model from the expanded
            // applications. The third entry of each of its agent, service and connector
            // collections becomes the subset. A build failure shows LastError and keeps the window
            // open.
            if (contextBits == ExportSubset.Context){

                ModelBuilder builder = new ModelBuilder(entitiesToShow, m_realm, m_domain);
                if (!builder.CreateModelsForAnchors(true, true, null, true)){
                    FsB.INFORM_WARNING("Unable to add context: " + builder.LastError);
                    return false;
                }

                m_archiResult.Applications = builder.AllAgents[2].Cast<ApplEntity>().ToList();                
                m_archiResult.Services = builder.AllServices[2];
                m_archiResult.Connectors = builder.AllConnectors[2];
            }
            else{

                // Without context, the applications are the selection itself. Services are each
                // application's own services plus the ones it consumes, and the consumed services
                // and the connectors are limited to m_domain in the Runtime realm.
                m_archiResult.Applications = m_archiResult.SelectedApps;

                List<ServiceEntity> ss = new List<ServiceEntity>();
                List<ConnectorEntity> cc = new List<ConnectorEntity>();
                foreach (var app in m_archiResult.Applications)
                {
                    ss.AddRange(app.Services);
                    ss.AddRange(m_realm == Realm.Runtime? app.ServicesConsumedInDomain(m_domain) : app.ConsumedServices);
                    cc.AddRange(m_realm == Realm.Runtime? app.ConnectorsInDomain(m_domain) : app.Connectors);
                }
                // Distinct drops entries shared by several applications. Two applications that
                // consume the same service S list S once.
                m_archiResult.Services   = ss.Distinct().ToList();
                m_archiResult.Connectors = cc.Distinct().ToList();
            }

            ArchiReconciler.SetSubset(m_archiResult);

            return true; 
        }

        private void openGraphics(List<AgentEntity> entitiesToShow)
        {
            string err;
            var agentsSel = AgentEntity.GetAgentsSelection(AgentEntity.SerializedAgentsSelection("test", "bla bla", entitiesToShow));
            var entities = agentsSel.GetAgents(out err);

            if (! String.IsNullOrEmpty(err))
            {
                MessageBox.Show("bla bla");
            }

            if (entities.Count != entitiesToShow.Count)
            {
                MessageBox.Show("bla");
            }

            // If the graphic form is already disposed by the end of its construction, nothing is
            // shown and the garbage-collection pass below is skipped as well.
            using (FormGraphic2 form = new FormGraphic2(entitiesToShow, m_realm, m_domain))
            {
                if (form.Disposing || form.IsDisposed)
                {
                    // that's fine, only method of closing without triggering graphics events!
                    return;
                }
                // The graphic runs modally under this window's owner, not under this floating
                // window.
                form.Owner = Owner;
                form.ShowDialog();
            }

            // cleanup all the crazy Microsoft WebCore temporary files
            // should only have to run Dispose on each instance, but leaves crazy large trash on disk
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Checks the list and settles m_realm and m_domain, returning the entities to show in
        /// entitiesToShow. With expand the list is flattened to full-depth applications; without it
        /// the list is copied as it is. An empty tree fails at once with an empty list. In the
        /// Runtime realm the list may change: non-runtime applications are replaced by their
        /// deployments. It fails, after telling the user, on mixed domains, a declined prompt,
        /// applications in the wrong realm, aggregates mixed with Version applications, or entries
        /// that contain or overlap each other.
        /// </summary>
        private bool verifyInput(List<AgentEntity> selectedAgents, out List<AgentEntity> entitiesToShow, bool expand)
        {
            entitiesToShow = new List<AgentEntity>();
            if (this.treeView1.Nodes.Count == 0)
            {
                return false;
            }

            if (expand)
            {
                entitiesToShow = expandAll (selectedAgents, true);
            }
            else{
 
                entitiesToShow = selectedAgents.ToList();
            }
            
            // A ticked domain box with a selected domain forces Runtime and that domain, before
            // the entities themselves are looked at.
            if (this.checkDomain.Checked && this.comboDomains.SelectedIndex >= 0)
            {
                m_realm = Realm.Runtime;
                m_domain = this.comboDomains.SelectedItem as ServiceDomainEntity;
            }

            List<AgentEntity> runtimeFound = entitiesToShow.FindAll(a => a.EntityRealm == Realm.Runtime);
            string errText;
            List<AgentEntity> agents;
            List<ApplEntity> ll;
            List<string> errts;
            if (runtimeFound.Count > 0)
            {
                
                // All runtime entities must share one domain. For example, A in D1 and B in D2
                // give two distinct domains, a message listing both names, and false.
                var dd = runtimeFound.ConvertAll(a => a.ServiceDomain).Distinct().ToList();
                if (dd.Count > 1)
                {
                    FsB.INFORM("Not all runtime Application Components are in the same Service Domain: \r\n" + string.Join(",",
                    runtimeFound.ConvertAll(a => a.VerboseName2)));
                    return false;
                }

                if(m_domain == null)
                {
                    m_domain = dd[0];
                }
                m_realm = Realm.Runtime;
                // Worked out before m_domain is overwritten below. The user is asked to confirm
                // only when the domain box was not ticked or the domain has to change.
                bool propose = !this.checkDomain.Checked || (m_domain != dd[0]);

                if (m_domain != dd[0])
                {
                    FsB.INFORM("Service Domain changed from '" + m_domain.Name + "' to '" + dd[0].Name + "'");

                }
                m_domain = dd[0];
  
                // Only a mixed list (some runtime, some not) triggers the prompt. The combo and
                // the box are updated first so the form shows the domain being proposed; answering
                // No fails the check.
                if (runtimeFound.Count != entitiesToShow.Count && propose){

                    comboDomains.SelectedItem = m_domain;
                    checkDomain.Checked = true;
                    Invalidate();

                    errText = "Answer Yes to confirm showing the domain '" + m_domain + "', otherwise press No";
                    DialogResult result = FsB.PROMPT(errText, MessageBoxButtons.YesNo);
                    if (result == DialogResult.No)
                    {
                        return false;
                    }
                }

            }
            else
            {
                // With no runtime entities, the first entity, if any, decides the realm. Any
                // application in another realm is then rejected by the realm check further down.
                m_realm = entitiesToShow.Count > 0 ? entitiesToShow[0].EntityRealm : m_realm;
                this.checkDomain.Checked = false;
            }

            // The list passed in is changed in place. When expand is false it is a copy made with
            // ToList, so the tree itself is not touched.
            if (m_realm == Realm.Runtime)
            {
                bool changes = checkConvertToRuntime(entitiesToShow, out errText);
                if (changes)
                {
                    if(checkDomain.Enabled){

                        DialogResult result = FsB.PROMPT("Answer Yes to confirm showing deployed Applications in '" + m_domain + "' for: " + errText + "\r\nOtherwise press No", MessageBoxButtons.YesNo);
                        if (result == DialogResult.No)
                        {
                            return false;
                        }
                    }
                }
            }

            errText = "";

            agents = entitiesToShow.FindAll(a => !a.IsApplication);
            ll = entitiesToShow.FindAll(a => a.IsApplication).Cast<ApplEntity>().ToList();
            // This check runs after the runtime conversion, so only applications still outside
            // m_realm are reported. For example, with Functional chosen from the first entity, a
            // Version application is rejected here.
            var err = ll.FindAll(a => a.EntityRealm != m_realm);


            if (err.Count > 0)
            {
                errText = String.Join(",", err.ConvertAll(a => a.VerboseName2));
                FsB.INFORM("These Applications are not in the correct realm (" + m_realm + "): \r\n"
                    + errText);
                return false;
            }

            // In the Version realm only applications are allowed; any Organization, Business Unit
            // or Composite fails.
            if(m_realm == Realm.Version && agents.Count > 0){
                FsB.INFORM("Organizations, Business Units or Composites cannot be visualised together with Application Versions!");
                return false;
            }

            // Outside the Functional realm, each application is mapped through its Application
            // property before the containment check. Each aggregate's Applications is therefore
            // compared with those mapped values.
            if (m_realm != Realm.Functional){
                ll = ll.ConvertAll(a => a.Application).Cast<ApplEntity>().ToList();
            }
            
            // Every aggregate is checked against every selected application, and each pair of
            // aggregates is compared once (j starts after i). For example, with U1 containing X,
            // and U1 and U2 both holding Y, selecting [U1, U2, X] reports "X contained in U1" and
            // "U2 crosscut U1".
            errts = new List<string>();
            for (int i = 0; i < agents.Count; ++i)
            {
                var parent = agents[i];
                foreach (var cld in ll)
                {
                    if (parent.Applications.Contains(cld))
                    {
                        errts.Add(" - '" + cld.Name + "' is contained in '" + parent.Name + "'");
                    }
                }
                if (i < agents.Count - 1)
                {
                    for (int j = i + 1; j < agents.Count; ++j)
                    {
                        var parent2 = agents[j];

                        if (parent.Applications.AsQueryable().Intersect(parent2.Applications).Count() > 0)
                        {
                            errts.Add(" - Applications of '" + parent2.Name + "' crosscut applications of '" + parent.Name + "'");
                        }
                    }
                }
            }

            if (errts.Count > 0)
            {
                errText = String.Join("\r\n", errts);
                FsB.INFORM("Cannot show dependencies of entities that are parts of each other:\r\n" + errText);
                return false;
            }

            return true; 
        }

        /// <summary>
        /// Removes each non-runtime application and adds its deployments in m_domain at the end, so
        /// the order changes. For example, [F1, R1] becomes [R1, F1's deployments]; if F1 has no
        /// deployment in the domain it simply drops out. Returns true and the names of the replaced
        /// applications when any were replaced.
        /// </summary>
        private bool checkConvertToRuntime(List<AgentEntity> entitiesToShow, out string updates)
        {
            updates = "";
            var aps = entitiesToShow.FindAll(a => a.IsApplication && a.EntityRealm != Realm.Runtime);
            foreach (var ap in aps)
            {
                entitiesToShow.Remove(ap);
                entitiesToShow.AddRange(ap.ApplicationsInDomain(m_domain));
            }

            if (aps.Count > 0)
            {
                updates = String.Join(",", aps.ConvertAll(a => a.Name));
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The combo holds the ServiceDomainEntity objects themselves. That is why SetArchi can
        /// select by entity and verifyInput can cast SelectedItem back. The first domain starts
        /// selected.
        /// </summary>
        private void initializeServiceDomainsCombo()
        {
            this.comboDomains.Enabled = false;
            this.comboDomains.Items.Clear();
            foreach (ServiceDomainEntity dom in SoaBrowser.AllServiceDomains)
            {
                this.comboDomains.Items.Add(dom);
            }
            this.comboDomains.SelectedIndex = 0;
            this.comboDomains.Enabled = true;
        }


        /* move */
        private void toMove_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The label and the form background forward their mouse events to the base class, so
            // dragging either one moves the floating window.
            FormFloatingControl_MouseDown(sender, e);
        }

        private void toMove_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            FormFloatingControl_MouseMove(sender, e);
        }

        private void toMove_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            FormFloatingControl_MouseUp(sender, e);
        }


        private void treeView1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Only tree nodes and agent entities are accepted, as a link. Any other payload gets
            // None.
            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.TreeNode)) || e.Data.GetDataPresent(typeof(AgentEntity)))
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Each accepted drop adds one top-level node and records an undo state. A duplicate drop
        /// reports "already on the list", and the following push finds the same state and records
        /// nothing.
        /// </summary>
        private void treeView1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            string err = "";
            AgentEntity agent = null;
            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.TreeNode)))
            {
                // The node's Tag may not be an agent; the null that results is rejected by
                // verifyAgent.
                agent = ((TreeNode)e.Data.GetData(typeof(System.Windows.Forms.TreeNode))).Tag as AgentEntity;
                if (verifyAgent(agent, out err))
                {
                    addAgent(agent, out err);
                }
            }
            else if (e.Data.GetDataPresent(typeof(AgentEntity)))
            {
                agent = (AgentEntity)e.Data.GetData(typeof(AgentEntity));
                if (verifyAgent(agent, out err))
                {
                    addAgent(agent, out err);
                }
            }
            else
            {
                err = "Unrecognized object dropped!";
            }

            if (!String.IsNullOrWhiteSpace(err))
            {
                FsB.INFORM_WARNING(err);
                return;
            }
        }

        private bool verifyAgent(AgentEntity agent, out string errText)
        {
            errText = "";
            // Accepts only instances of a subclass of AgentEntity. Null or an instance of exactly
            // AgentEntity is rejected.
            if(agent == null || !agent.GetType().IsSubclassOf(typeof(AgentEntity))){
                errText = "Only Organizations, Business Units, Applications and Composites may be added";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Snapshots of the top-level list. m_currentIdx is the state on display, and -1 means
        /// nothing has been recorded yet. The empty start is never recorded, so undo stops at the
        /// first recorded list.
        /// </summary>
        List<List<AgentEntity>> m_undoStack = new List<List<AgentEntity>>();
        int m_currentIdx = -1;

        /// <summary>
        /// Records the current top-level list as a new undo state and makes it current; the states
        /// undone before it are dropped. A list with the same entities as the current state, in any
        /// order, is not recorded again, so re-dropping or reordering adds no step.
        /// </summary>
        private void pushUndoStack()
        {
            var currentInput = getUserInput();
            // if stack is not empty and the current state is identical, don't do anything
            if (m_undoStack.Count > 0 && currentInput.OrderBy(t => t).SequenceEqual(m_undoStack[m_currentIdx].OrderBy(t => t)))
            {
                return;
            }

            // Drops the states that were undone. For example, with 4 states and the current index
            // at 1, indices 2 and 3 are removed, the new state becomes index 2, and the stack
            // holds 3 states.
            m_undoStack.RemoveRange(m_currentIdx + 1, m_undoStack.Count - m_currentIdx - 1);
            m_undoStack.Add(currentInput);
            m_currentIdx = m_undoStack.Count - 1;
        }

        private void undo()
        {
            // Index 0 is the oldest state, so undo does nothing there. Only the index moves, which
            // lets redo step forward again.
            if (m_currentIdx <= 0)
            {
                return;
            }

            --m_currentIdx;
            redisplayTree();
        }

        private void redo()
        {
            // Nothing to redo once the newest state is on display.
            if (m_currentIdx >= m_undoStack.Count - 1)
            {
                return;
            }

            ++m_currentIdx;
            redisplayTree();
        }


        /// <summary>
        /// Replaces the agent's node with its parts at the same position. For example, [A, Org, B]
        /// with Org expanded to [U1, U2] becomes [A, U1, U2, B]. Parts already in the list are
        /// reported as duplicates and skipped, and the undo state is taken from the rebuilt tree.
        /// </summary>
        private void expandAgentAndShow(AgentEntity agent, List<AgentEntity> agents)
        {
            List<AgentEntity> selectedAgents = getUserInput();
            int index = selectedAgents.IndexOf(agent);
            if (index < 0)
            {
                FsB.INFORM("Internal error in expandAgentAndShow");
                return;
            }
            selectedAgents.RemoveAt(index);
            selectedAgents.InsertRange(index, agents);
            redisplayTree(selectedAgents);
            pushUndoStack();
        }

        private void expandAllAndShow(bool fullDepth)
        {
            List<AgentEntity> selectedAgents = getUserInput();
            List<AgentEntity> agents = expandAll(selectedAgents, fullDepth);
            redisplayTree(agents);
            pushUndoStack();
        }

        /// <summary>
        /// Applications are kept as they are. Aggregates become their next level or all of their
        /// applications. A type that cannot be expanded yields nothing and is dropped without a
        /// message. Duplicates stay in the returned list.
        /// </summary>
        private List<AgentEntity> expandAll(List<AgentEntity> selectedAgents, bool fullDepth)
        {
            // if someone fed us bad data, return empty
            if (selectedAgents.Count == 0)
            {
                return new List<AgentEntity>();
            }

            List<AgentEntity> agents = new List<AgentEntity>();
            foreach (var ag in selectedAgents)
            {
                if (ag.IsApplication)
                {
                    agents.Add(ag);
                }
                else
                {
                    var addition = fullDepth ? getFullyExpanded(ag, true) : getExpanded(ag, true);
                    agents.AddRange(addition);
                }
            }

            return agents;
        }

        private void redisplayTree(List<AgentEntity> agents = null)
        {
            treeView1.SuspendLayout();
            treeView1.Nodes.Clear();
            
            // With no list given, the tree is rebuilt from the current undo state, so at least one
            // state must have been recorded.
            IEnumerable<AgentEntity> list = agents == null ? m_undoStack[m_currentIdx] : agents;
            foreach (var ii in list)
            {
                string err;
                addAgent2(ii, out err);
                if (!String.IsNullOrWhiteSpace(err))
                {
                    FsB.INFORM(err);
                }
            }
            treeView1.ResumeLayout();
        }

        /// <summary>
        /// Records an undo state even after a duplicate error; pushUndoStack then finds an
        /// identical state and does nothing.
        /// </summary>
        private void addAgent(AgentEntity agent, out string err)
        {
            addAgent2(agent, out err);
            pushUndoStack();
        }

        private void addAgent2(AgentEntity agent, out string err)
        {
            err = "";
            // An entity already shown anywhere in the tree is refused, which keeps the top-level
            // list free of duplicates.
            TreeNode node = FsB.GetSoaEntityNode(this.treeView1, agent);
            if (node != null)
            {
                err = agent.VerboseName + " is already on the list";
                return;
            }

            FsB.TreeNodeSoaAssetAlt(this.treeView1.Nodes, agent, agent.VerboseName2);
        }

        /// <summary>
        /// Matches the exact type, so subclasses of these three are not expanded. Going down one
        /// level: a Composite gives its applications, an Organization its Business Units, and a
        /// Business Unit its components. Anything else gives an empty list, with a message unless
        /// silent.
        /// </summary>
        private List<AgentEntity> getExpanded(AgentEntity agent, bool silent)
        {
            if (agent.GetType() == typeof(CompositeApplEntity))
            {
                return (agent as CompositeApplEntity).Applications.Cast<AgentEntity>().ToList();
            }
            if (agent.GetType() == typeof(OrgEntity))
            {
                return (agent as OrgEntity).BusinessUnits.Cast<AgentEntity>().ToList();
            }
            if (agent.GetType() == typeof(BusinessUnitEntity))
            {
                return (agent as BusinessUnitEntity).GetComponents().Cast<AgentEntity>().ToList();
            }

            if (!silent)
            {
                FsB.INFORM("Cannot expand applications");
            }
            return new List<AgentEntity>();
        }

        /// <summary>
        /// Handles the same three exact types as getExpanded, but each one gives its Applications
        /// directly instead of the next level.
        /// </summary>
        private List<AgentEntity> getFullyExpanded(AgentEntity agent, bool silent)
        {
            if (agent.GetType() == typeof(CompositeApplEntity))
            {
                return (agent as CompositeApplEntity).Applications.Cast<AgentEntity>().ToList();
            }
            if (agent.GetType() == typeof(OrgEntity))
            {
                return (agent as OrgEntity).Applications.Cast<AgentEntity>().ToList();
            }
            if (agent.GetType() == typeof(BusinessUnitEntity))
            {
                return (agent as BusinessUnitEntity).Applications.Cast<AgentEntity>().ToList();
            }

            if (!silent)
            {
                FsB.INFORM("Cannot expand applications");
            }
            return new List<AgentEntity>();
        }

        private AgentEntity getClickedAgent()
        {
            TreeNode node = this.treeView1.SelectedNode;
            if (node == null)
            {
                return null;
            }

            // Null when nothing is selected or the node does not carry an agent.
            return node.Tag as AgentEntity;
        }

        private void menuDelete_Click(object sender, EventArgs e)
        {
            TreeNode node = this.treeView1.SelectedNode;
            if (node == null)
            {
                return;
            }
            this.treeView1.Nodes.Remove(node);
            // Unlike the Delete key handler below, the Delete menu item records an undo state.
            pushUndoStack();
        }

        private void FormAgentMultiSelect_Load(object sender, System.EventArgs e)
        {
            // The "Previously used lists" strip is hidden before the base class load runs.
            this.toolStrip1.Visible = false;
            FormFloatingControl_Load(sender, e);
        }

        private void treeView1_KeyUp(object sender, KeyEventArgs e)
        {
            TreeNode node = this.treeView1.SelectedNode;
            if (node == null)
            {
                return;
            }

            if (e.KeyCode == Keys.Delete) this.treeView1.Nodes.Remove(node);
        }

        private void FormAgentMultiSelect_Activated(object sender, EventArgs e)
        {
            // Only the first activation calls SetTimerForOwner(50); m_activated blocks the later
            // ones.
            if (m_activated)
            {
                return;
            }

            m_activated = true;
            this.SetTimerForOwner(50);
        }

        private void FormAgentMultiSelect_Shown(object sender, EventArgs e)
        {
            // Applies the constructor's size again when the window is first shown.
            this.Size = this.m_size;
        }

        private void menuExpand_Click(object sender, EventArgs e)
        {
            AgentEntity agent = getClickedAgent();
            if (agent == null)
            {
                return;
            }

            List<AgentEntity> agents = getExpanded(agent, false);
            if (agents.Count > 0)
            {
                expandAgentAndShow(agent, agents);
            }
        }

        private void menuExpandFull_Click(object sender, EventArgs e)
        {
            AgentEntity agent = getClickedAgent();
            if (agent == null)
            {
                return;
            }

            List<AgentEntity> agents = getFullyExpanded(agent, false);
            if (agents.Count > 0)
            {
                expandAgentAndShow(agent, agents);
            }
        }

        private void menuExpandAll_Click(object sender, EventArgs e)
        {
            expandAllAndShow(false);
        }

        private void menuExpandFullAll_Click(object sender, EventArgs e)
        {
            expandAllAndShow(true);
        }

        private void FormAgentMultiSelect_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Each snapshot is cleared and then the stack itself.
            foreach (var ii in m_undoStack)
            {
                ii.Clear();
            }
            m_undoStack.Clear();
        }

        private void buttonUndo_Click(object sender, EventArgs e)
        {
            undo();
        }

        private void buttonRedo_Click(object sender, EventArgs e)
        {
            redo();
        }

        private void FormAgentMultiSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // TopMost is cleared even if the close is cancelled below.
            this.TopMost = false;

            if(m_forcefullyClosing)
            {
                return;
            }

            // A failed subset keeps the window open so the user can correct the list.
            bool ok = doArchiCompleted();
            if (!ok)
            {
                e.Cancel = true;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Form form = this.Owner;
            // The flag is set before Close so that FormClosing skips doArchiCompleted. The owner
            // is read first and brought forward afterwards.
            m_forcefullyClosing = true;
            this.Close(); 
            if (form != null)
            {
                form.Activate();
            }
        }

        /// <summary>
        /// Also wired to the Review button on the ArchiMate panel. Validation here does not expand
        /// aggregates. It can still change m_realm, m_domain and the domain controls, and a later
        /// doArchiCompleted sees those changes.
        /// </summary>
        private void buttonShow_Click(object sender, EventArgs e)
        {
            Form form = this.Owner;
            List<AgentEntity> entityList;
            List<AgentEntity> agents = getUserInput();
            bool ok = verifyInput(agents, out entityList, false);
            if (!ok)
            {
                return;
            }
            if (entityList.Count > 0)
            {
                openGraphics(entityList);
            }
            if (form != null)
            {
                form.Activate();
            }
        }

        /// <summary>
        /// Reads only the top-level nodes into a new list, so a snapshot does not change with the
        /// tree. A node whose Tag is not an agent adds a null entry.
        /// </summary>
        private List<AgentEntity> getUserInput(){

            List<AgentEntity> selectedAgents = new List<AgentEntity>();
            foreach (TreeNode node in this.treeView1.Nodes)
            {
                var ag = node.Tag as AgentEntity;
                selectedAgents.Add(ag);
            }

            return selectedAgents;   
        }

        private void buttonCloseNoSubsetting_Click(object sender, EventArgs e)
        {
            // Unchecking first fires checkMerged_CheckedChanged, which may offer to remove the
            // imported applications, but only if the box was checked. The tree is then cleared, so
            // doArchiCompleted sees an empty tree with merged off and records NoSubset.
            this.checkMerged.Checked = false;
            treeView1.Nodes.Clear();
            this.Close();
        }


        private void checkDomain_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void comboDomains_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void buttonDoneConfirm_Click(object sender, EventArgs e)
        {
            // The close goes through FormClosing, so a failed subset keeps the window open.
            this.Close();
        }

        private void checkContext_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void selectionMenuItem_Click(object sender, EventArgs e){

            var item = (ToolStripMenuItem)sender;
            if(item == null){
                return;
            }

            // Copies the chosen item's text and tag onto the drop-down button.
            this.buttonSelections.Text = item.Text;
            this.buttonSelections.Tag = item.Tag;
        }

        private void checkMerged_CheckedChanged(object sender, EventArgs e)
        {
            // Checking appends each imported application; ones already listed are skipped without
            // a message. No undo state is recorded for this.
            if (checkMerged.Checked)
            {
                foreach(var app in m_archiInput)
                {
                    string err;
                    addAgent2(app, out err);
                }
            }
            else if(m_archiInput.Count > 0){

                // Unchecking asks before removing anything, and only if at least one imported
                // application is still in the tree. Yes removes every one that is present.
                bool iAmInList = false;
                foreach (var ap in m_archiInput)
                {
                    if (FsB.GetSoaEntityNode(this.treeView1, ap) != null)
                    {
                        iAmInList = true;
                        break;
                    }
                }

                if (iAmInList && FsB.PROMPT("Do you want to remove all imported applications from the susbset?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    foreach (var ap in m_archiInput)
                    {
                        TreeNode tnode = FsB.GetSoaEntityNode(this.treeView1, ap);
                        if (tnode != null)
                        {
                            treeView1.Nodes.Remove(tnode);
                        }
                    }
                }
            }
        }

        /* Designer code */
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAgentMultiSelect));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.contextMenuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuExpand = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExpandFull = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExpandFullAll = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.panelGraphIf = new System.Windows.Forms.Panel();
            this.comboDomains = new System.Windows.Forms.ComboBox();
            this.checkDomain = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonShow = new System.Windows.Forms.Button();
            this.panelArchi = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.checkContext = new System.Windows.Forms.CheckBox();
            this.checkExplicit = new System.Windows.Forms.CheckBox();
            this.checkMerged = new System.Windows.Forms.CheckBox();
            this.buttonCloseNoSubsetting = new System.Windows.Forms.Button();
            this.buttonDoneConfirm = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.buttonUndo = new System.Windows.Forms.Button();
            this.buttonRedo = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.buttonSelections = new System.Windows.Forms.ToolStripDropDownButton();
            this.aaaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bbbToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuTree.SuspendLayout();
            this.panelGraphIf.SuspendLayout();
            this.panelArchi.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.ContextMenuStrip = this.contextMenuTree;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(95, 101);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(586, 208);
            this.treeView1.TabIndex = 34;
            this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
            this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView1_DragEnter);
            this.treeView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyUp);
            // 
            // contextMenuTree
            // 
            this.contextMenuTree.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuExpand,
            this.menuExpandFull,
            this.menuDelete,
            this.toolStripSeparator1,
            this.menuExpandAll,
            this.menuExpandFullAll});
            this.contextMenuTree.Name = "contextMenuTree";
            this.contextMenuTree.Size = new System.Drawing.Size(253, 120);
            // 
            // menuExpand
            // 
            this.menuExpand.Name = "menuExpand";
            this.menuExpand.Size = new System.Drawing.Size(252, 22);
            this.menuExpand.Text = "Expand";
            this.menuExpand.Click += new System.EventHandler(this.menuExpand_Click);
            // 
            // menuExpandFull
            // 
            this.menuExpandFull.Name = "menuExpandFull";
            this.menuExpandFull.Size = new System.Drawing.Size(252, 22);
            this.menuExpandFull.Text = "Expand Full Depth";
            this.menuExpandFull.Click += new System.EventHandler(this.menuExpandFull_Click);
            // 
            // menuDelete
            // 
            this.menuDelete.Name = "menuDelete";
            this.menuDelete.Size = new System.Drawing.Size(252, 22);
            this.menuDelete.Text = "Delete";
            this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(249, 6);
            // 
            // menuExpandAll
            // 
            this.menuExpandAll.Name = "menuExpandAll";
            this.menuExpandAll.Size = new System.Drawing.Size(252, 22);
            this.menuExpandAll.Text = "Expand All Aggregates";
            this.menuExpandAll.Click += new System.EventHandler(this.menuExpandAll_Click);
            // 
            // menuExpandFullAll
            // 
            this.menuExpandFullAll.Name = "menuExpandFullAll";
            this.menuExpandFullAll.Size = new System.Drawing.Size(252, 22);
            this.menuExpandFullAll.Text = "Expand All Aggregates, Full Depth";
            this.menuExpandFullAll.Click += new System.EventHandler(this.menuExpandFullAll_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 10.2F);
            this.label1.Location = new System.Drawing.Point(64, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(261, 19);
            this.label1.TabIndex = 37;
            this.label1.Text = "Drag  Entities to here to make a selection";
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toMove_MouseDown);
            this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toMove_MouseMove);
            this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toMove_MouseUp);
            // 
            // panelGraphIf
            // 
            this.panelGraphIf.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelGraphIf.Controls.Add(this.comboDomains);
            this.panelGraphIf.Controls.Add(this.checkDomain);
            this.panelGraphIf.Controls.Add(this.buttonCancel);
            this.panelGraphIf.Controls.Add(this.buttonShow);
            this.panelGraphIf.Location = new System.Drawing.Point(2, 317);
            this.panelGraphIf.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelGraphIf.Name = "panelGraphIf";
            this.panelGraphIf.Size = new System.Drawing.Size(776, 139);
            this.panelGraphIf.TabIndex = 40;
            // 
            // comboDomains
            // 
            this.comboDomains.BackColor = System.Drawing.SystemColors.Control;
            this.comboDomains.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDomains.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboDomains.FormattingEnabled = true;
            this.comboDomains.Location = new System.Drawing.Point(292, 23);
            this.comboDomains.Name = "comboDomains";
            this.comboDomains.Size = new System.Drawing.Size(182, 23);
            this.comboDomains.TabIndex = 43;
            this.comboDomains.SelectedIndexChanged += new System.EventHandler(this.comboDomains_SelectedIndexChanged);
            // 
            // checkDomain
            // 
            this.checkDomain.AutoSize = true;
            this.checkDomain.Location = new System.Drawing.Point(64, 27);
            this.checkDomain.Name = "checkDomain";
            this.checkDomain.Size = new System.Drawing.Size(150, 19);
            this.checkDomain.TabIndex = 42;
            this.checkDomain.Text = "Only Runtime, Domain:";
            this.checkDomain.UseVisualStyleBackColor = true;
            this.checkDomain.CheckedChanged += new System.EventHandler(this.checkDomain_CheckedChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.Font = new System.Drawing.Font("Segoe UI", 10.2F);
            this.buttonCancel.Location = new System.Drawing.Point(281, 86);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(88, 48);
            this.buttonCancel.TabIndex = 41;
            this.buttonCancel.Text = "Close";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonShow
            // 
            this.buttonShow.BackColor = System.Drawing.SystemColors.Control;
            this.buttonShow.Font = new System.Drawing.Font("Segoe UI", 10.2F);
            this.buttonShow.Location = new System.Drawing.Point(389, 86);
            this.buttonShow.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonShow.Name = "buttonShow";
            this.buttonShow.Size = new System.Drawing.Size(85, 48);
            this.buttonShow.TabIndex = 40;
            this.buttonShow.Text = "Show";
            this.buttonShow.UseVisualStyleBackColor = false;
            this.buttonShow.Click += new System.EventHandler(this.buttonShow_Click);
            // 
            // panelArchi
            // 
            this.panelArchi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelArchi.Controls.Add(this.label2);
            this.panelArchi.Controls.Add(this.checkContext);
            this.panelArchi.Controls.Add(this.checkExplicit);
            this.panelArchi.Controls.Add(this.checkMerged);
            this.panelArchi.Controls.Add(this.buttonCloseNoSubsetting);
            this.panelArchi.Controls.Add(this.buttonDoneConfirm);
            this.panelArchi.Controls.Add(this.button2);
            this.panelArchi.Location = new System.Drawing.Point(2, 465);
            this.panelArchi.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelArchi.Name = "panelArchi";
            this.panelArchi.Size = new System.Drawing.Size(776, 144);
            this.panelArchi.TabIndex = 41;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(329, 15);
            this.label2.TabIndex = 46;
            this.label2.Text = "Selecting both A and B results in inclusive OR (boolean A || B)";
            // 
            // checkContext
            // 
            this.checkContext.AutoSize = true;
            this.checkContext.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightPink;
            this.checkContext.Location = new System.Drawing.Point(582, 4);
            this.checkContext.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkContext.Name = "checkContext";
            this.checkContext.Size = new System.Drawing.Size(122, 19);
            this.checkContext.TabIndex = 45;
            this.checkContext.Text = "Expand to Context";
            this.toolTip1.SetToolTip(this.checkContext, resources.GetString("checkContext.ToolTip"));
            this.checkContext.UseVisualStyleBackColor = true;
            this.checkContext.CheckedChanged += new System.EventHandler(this.checkContext_CheckedChanged);
            // 
            // checkExplicit
            // 
            this.checkExplicit.AutoSize = true;
            this.checkExplicit.Location = new System.Drawing.Point(331, 4);
            this.checkExplicit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkExplicit.Name = "checkExplicit";
            this.checkExplicit.Size = new System.Drawing.Size(165, 19);
            this.checkExplicit.TabIndex = 44;
            this.checkExplicit.Text = "B - Explicitly Selected Here";
            this.checkExplicit.UseVisualStyleBackColor = true;
            // 
            // checkMerged
            // 
            this.checkMerged.AutoSize = true;
            this.checkMerged.Location = new System.Drawing.Point(13, 4);
            this.checkMerged.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkMerged.Name = "checkMerged";
            this.checkMerged.Size = new System.Drawing.Size(207, 19);
            this.checkMerged.TabIndex = 43;
            this.checkMerged.Text = "A - Merged Imported Applications";
            this.checkMerged.UseVisualStyleBackColor = true;
            this.checkMerged.CheckedChanged += new System.EventHandler(this.checkMerged_CheckedChanged);
            // 
            // buttonCloseNoSubsetting
            // 
            this.buttonCloseNoSubsetting.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCloseNoSubsetting.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.buttonCloseNoSubsetting.ForeColor = System.Drawing.Color.Indigo;
            this.buttonCloseNoSubsetting.Location = new System.Drawing.Point(140, 76);
            this.buttonCloseNoSubsetting.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonCloseNoSubsetting.Name = "buttonCloseNoSubsetting";
            this.buttonCloseNoSubsetting.Size = new System.Drawing.Size(257, 48);
            this.buttonCloseNoSubsetting.TabIndex = 42;
            this.buttonCloseNoSubsetting.Text = "Continue without Subsetting!";
            this.buttonCloseNoSubsetting.UseVisualStyleBackColor = false;
            this.buttonCloseNoSubsetting.Click += new System.EventHandler(this.buttonCloseNoSubsetting_Click);
            // 
            // buttonDoneConfirm
            // 
            this.buttonDoneConfirm.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDoneConfirm.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.buttonDoneConfirm.ForeColor = System.Drawing.Color.Indigo;
            this.buttonDoneConfirm.Location = new System.Drawing.Point(413, 76);
            this.buttonDoneConfirm.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonDoneConfirm.Name = "buttonDoneConfirm";
            this.buttonDoneConfirm.Size = new System.Drawing.Size(251, 48);
            this.buttonDoneConfirm.TabIndex = 41;
            this.buttonDoneConfirm.Text = "Done (Confirm Choice)";
            this.buttonDoneConfirm.UseVisualStyleBackColor = false;
            this.buttonDoneConfirm.Click += new System.EventHandler(this.buttonDoneConfirm_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(220)))), ((int)(((byte)(244)))));
            this.button2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.button2.ForeColor = System.Drawing.Color.Indigo;
            this.button2.Location = new System.Drawing.Point(33, 76);
            this.button2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(82, 48);
            this.button2.TabIndex = 40;
            this.button2.Text = "Review";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.buttonShow_Click);
            // 
            // buttonUndo
            // 
            this.buttonUndo.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonUndo.FlatAppearance.BorderSize = 0;
            this.buttonUndo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUndo.ForeColor = System.Drawing.Color.Indigo;
            this.buttonUndo.Image = global::SoaGui.Properties.Resources.undo;
            this.buttonUndo.Location = new System.Drawing.Point(687, 101);
            this.buttonUndo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.Size = new System.Drawing.Size(78, 71);
            this.buttonUndo.TabIndex = 42;
            this.buttonUndo.Text = "Undo";
            this.buttonUndo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonUndo.UseVisualStyleBackColor = true;
            this.buttonUndo.Click += new System.EventHandler(this.buttonUndo_Click);
            // 
            // buttonRedo
            // 
            this.buttonRedo.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonRedo.FlatAppearance.BorderSize = 0;
            this.buttonRedo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRedo.ForeColor = System.Drawing.Color.Indigo;
            this.buttonRedo.Image = global::SoaGui.Properties.Resources.redo;
            this.buttonRedo.Location = new System.Drawing.Point(687, 180);
            this.buttonRedo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonRedo.Name = "buttonRedo";
            this.buttonRedo.Size = new System.Drawing.Size(78, 71);
            this.buttonRedo.TabIndex = 43;
            this.buttonRedo.Text = "Redo";
            this.buttonRedo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonRedo.UseVisualStyleBackColor = true;
            this.buttonRedo.Click += new System.EventHandler(this.buttonRedo_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Location = new System.Drawing.Point(66, 61);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(615, 34);
            this.panel1.TabIndex = 44;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonSelections});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(615, 32);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // buttonSelections
            // 
            this.buttonSelections.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.buttonSelections.AutoSize = false;
            this.buttonSelections.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.buttonSelections.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aaaToolStripMenuItem,
            this.bbbToolStripMenuItem});
            this.buttonSelections.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelections.Image")));
            this.buttonSelections.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSelections.Name = "buttonSelections";
            this.buttonSelections.Size = new System.Drawing.Size(220, 29);
            this.buttonSelections.Text = "Previously used lists";
            // 
            // aaaToolStripMenuItem
            // 
            this.aaaToolStripMenuItem.Name = "aaaToolStripMenuItem";
            this.aaaToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.aaaToolStripMenuItem.Text = "aaa khkhl hkhkkkkkh jkjkkjkjkjk";
            this.aaaToolStripMenuItem.Click += new System.EventHandler(this.selectionMenuItem_Click);
            // 
            // bbbToolStripMenuItem
            // 
            this.bbbToolStripMenuItem.Name = "bbbToolStripMenuItem";
            this.bbbToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.bbbToolStripMenuItem.Text = "bbb";
            // 
            // FormAgentMultiSelect
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(209)))), ((int)(((byte)(234)))));
            this.ClientSize = new System.Drawing.Size(784, 620);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonRedo);
            this.Controls.Add(this.buttonUndo);
            this.Controls.Add(this.panelArchi);
            this.Controls.Add(this.panelGraphIf);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.label1);
            this.Name = "FormAgentMultiSelect";
            this.Text = " ";
            this.Activated += new System.EventHandler(this.FormAgentMultiSelect_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAgentMultiSelect_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAgentMultiSelect_FormClosed);
            this.Load += new System.EventHandler(this.FormAgentMultiSelect_Load);
            this.Shown += new System.EventHandler(this.FormAgentMultiSelect_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toMove_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toMove_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toMove_MouseUp);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.treeView1, 0);
            this.Controls.SetChildIndex(this.panelGraphIf, 0);
            this.Controls.SetChildIndex(this.panelArchi, 0);
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.buttonRedo, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuTree.ResumeLayout(false);
            this.panelGraphIf.ResumeLayout(false);
            this.panelGraphIf.PerformLayout();
            this.panelArchi.ResumeLayout(false);
            this.panelArchi.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        private System.ComponentModel.IContainer components = null;
        private TreeView treeView1;
        private ContextMenuStrip contextMenuTree;
        private ToolStripMenuItem menuDelete;
        private ImageList imageList1;
        private Label label1;
        private Panel panelGraphIf;
        private ComboBox comboDomains;
        private CheckBox checkDomain;
        private Button buttonCancel;
        private Button buttonShow;
        private Panel panelArchi;
        private Button buttonDoneConfirm;
        private Button button2;
        private ToolStripMenuItem menuExpand;
        private ToolStripMenuItem menuExpandFull;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menuExpandAll;
        private ToolStripMenuItem menuExpandFullAll;
        private Button buttonUndo;
        private Button buttonRedo;
        private Button buttonCloseNoSubsetting;
        private CheckBox checkMerged;
        private CheckBox checkExplicit;
        private Label label2;
        private CheckBox checkContext;
        private ToolTip toolTip1;
        private ToolTip toolTip2;
        private Panel panel1;
        private ToolStrip toolStrip1;
        private ToolStripDropDownButton buttonSelections;
        private ToolStripMenuItem aaaToolStripMenuItem;
        private ToolStripMenuItem bbbToolStripMenuItem;
    }
}
