/*
 * Lets the user edit a tree-view display choice and keep named versions of it. The choice covers
 * which entity types to show in each realm, which service domains, which path realm, and several
 * hide/show flags. The controls and a scratch AssetTreeDisplayChoice (m_editedCopy) are kept in
 * step in both directions: showEdited pushes the copy into the controls, and collectUserInput
 * pulls the controls back into it. Each entity button is on or off only by its BackColor, checked
 * against the offColors table keyed by the button's Tag type. On Load, prepareControls must tag
 * the buttons before rebuidComboFilters shows anything. Changing the combo selection first offers
 * to save the previous edits, then loads the new item. The static IsDisplaying* helpers test a
 * saved entity list against model entities.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using SoaScapeLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SoaGui
{
	/// <summary>
	/// Modal dialog; the caller reads DialogResult and the choice recorded through
	/// AssetTreeDisplayChoice.SetLastUsed.
	/// </summary>
	[System.Runtime.Versioning.SupportedOSPlatform("windows")]
	public class FormAssetSelectDlg : Form
	{
		// A few locals to organize the buttons that set/unset the corresponding entities selection
		Dictionary<Type, Color> onColors = new Dictionary<Type, Color>
		{{ typeof(ApplEntity), ColorApplOn}, { typeof(ServiceEntity), ColorSrvOn},
		{ typeof(LinkEntity), ColorConsumersOn }, { typeof(CompositeApplEntity), ColorCompositesOn }};

		/// <summary>
		/// Any BackColor other than the value here counts as "on" in collectEntitiesChoice. So the
		/// Consumers button drawn in the Composite on-color still counts as selected. ApplEntity,
		/// LinkEntity and CompositeApplEntity share one off-color.
		/// </summary>
		Dictionary<Type, Color> offColors = new Dictionary<Type, Color>
		{{ typeof(ApplEntity), ColorApplOff}, { typeof(ServiceEntity), ColorSrvOff},
		{ typeof(LinkEntity), ColorConsumersOff},{ typeof(CompositeApplEntity), ColorCompositesOff} };

		// Colors used by buttons of the Entities panel
		static Color ColorApplOn = Color.FromArgb(240, 0, 0);
		/// <summary>
		/// The instance dictionaries above read these statics safely, because static initializers
		/// run before any instance is built.
		/// </summary>
		static Color ColorApplOff = Color.FromArgb(255, 166, 166);
		static Color ColorSrvOn = Color.FromArgb(20, 140, 255);
		static Color ColorSrvOff = Color.FromArgb(140, 200, 255);
		/// <summary>
		/// Consumers reuse the application colors. Only the Composite-consumers mode paints that
		/// button in ColorCompositesOn.
		/// </summary>
		static Color ColorConsumersOn = ColorApplOn;
		static Color ColorConsumersOff = ColorApplOff;
		static Color ColorCompositesOn = Color.FromArgb(255, 96, 38);
		static Color ColorCompositesOff = ColorApplOff;

		/// <summary>
		/// prepareControls indexes this list by domain position, so it relies on
		/// SoaBrowser.AllServiceDomains holding at most four entries.
		/// </summary>
		List<CheckBox> m_DomainChkBoxes=null;

		/// <summary>
		/// Collapsed form width is the left panel width plus 18 pixels. With the designer width of
		/// 623 that gives 641, and expandPanel2 widens it to (int)(641 × 2.5) = 1602.
		/// </summary>
		int m_formWidth;
		int m_imageWidth;
		/// <summary>
		/// Scratch choice that is never added to the combo. It is replaced by
		/// createAndUpdateEditedCopy and refreshed in place by updateEditedCopy.
		/// </summary>
		AssetTreeDisplayChoice m_editedCopy = null;

		/// <summary>
		/// Looks only at the first child's runtime type and realm, so it assumes all children share
		/// them. Returns true when some entry has the same realm and a type equal to, or a base of,
		/// that child type. For example, a Realizing-realm child of a subclass of ApplEntity
		/// matches (Realizing, ApplEntity). A null or empty Children list returns false.
		/// </summary>
		public static bool IsDisplayingChild(SoaEntity parent, List<Tuple<Realm, Type>> treeChoice)
		{
			if (parent.Children == null || parent.Children.Count == 0)
				return false;

			// Assume the type stored by parent.Children is generic (maybe ChildEntity) and does not
			// correspond to the TYPE of the children entities per se. It must be cast into something more specific.
			Type childType = parent.Children[0].GetType();
			Realm crtRealm = parent.Children[0].EntityRealm;

			// Ok ... now we can validate the use of the 'Find' method: just be sure to EXCLUDE
			// cases where the types displayed are in the parent's hierarchy, such as PhysicalNode 
			// configured for deployment, when the desired children are instances of APPLICATION Instances.
			return treeChoice.Find(t => (t.Item1 == crtRealm) && ((t.Item2 == childType) || childType.IsSubclassOf(t.Item2))) !=null;
		}

		// Like above but for the applications of a composite
		public static bool IsDisplayingApplChildren(CompositeApplEntity parent, List<Tuple<Realm, Type>> treeChoice)
		{
			// Same test as IsDisplayingChild, applied to the first element of Applications.
			if (parent.Applications == null || parent.Applications.Count == 0)
				return false;

			// Assume the type stored by parent.Applications is generic (maybe ChildEntity) and does not
			// correspond to the TYPE of the children entities per se. It must be cast into something more specific.
			Type childType = parent.Applications[0].GetType();
			Realm crtRealm = parent.Applications[0].EntityRealm;

			return treeChoice.Find(t => (t.Item1 == crtRealm) && ((t.Item2 == childType) || childType.IsSubclassOf(t.Item2))) != null;
		}

		/// <summary>
		/// Unlike the two helpers above, this one requires an exact type match, with no subclass
		/// test. Originated must be non-null, because only its Count is checked.
		/// </summary>
		public static bool IsDisplayingOriginated(SoaEntity parent, List<Tuple<Realm, Type>> treeChoice)
		{
			if (parent.Originated.Count == 0)
				return false;

			// Assume the type stored by parent.Originated is generic (maybe ChildEntity) and does not
			// correspond to the TYPE of the children entities per se. It must be cast into something more specific.
			Type childType = parent.Originated[0].GetType();
			Realm crtRealm = parent.Originated[0].EntityRealm;

			return treeChoice.Find(t => (t.Item1 == crtRealm) && (t.Item2 == childType)) != null;
		}

		/// <summary>
		/// Uses the parent's own realm. Any LinkEntity entry for that realm means consumers are
		/// shown.
		/// </summary>
		public static bool IsDisplayingConsumers(SoaEntity parent, List<Tuple<Realm, Type>> treeChoice)
		{
			Realm crtRealm = parent.EntityRealm;
			return treeChoice.Find(t => (t.Item1 == crtRealm) && (t.Item2 == typeof(LinkEntity))) != null;
		}


		public FormAssetSelectDlg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shared Click handler for every tagged entity button; the Tag, set in prepareControls,
		/// picks the color pair. Example: Consumers on, shown in the Composite color while
		/// checkConsumersAsComp is checked. Its onColor is then the Composite on-color, the colors
		/// match, and the button turns ColorConsumersOff.
		/// </summary>
		private void bt_Click(object sender, EventArgs e)
		{
			Button bt = sender as Button;
			Type crtType = bt.Tag as Type;
			// Toggle between On and Off
			// Caution: the test bt.BackColor == onColors[crtType] can NOT be used, because the color of the
			// Consumers button changes artifically according to the Composites selection
			Color onColor, offColor;
			if (bt == btConsumersSrv && checkConsumersAsComp.Checked)
				onColor = onColors[typeof(CompositeApplEntity)];
			else
				onColor = onColors[crtType];
			offColor = offColors[crtType];
			if (bt.BackColor == onColor)
				bt.BackColor = offColor;
			else
				bt.BackColor = onColor;

			// Hiding and unchecking checkConsumersAsComp also fires its CheckedChanged handler,
			// which puts any composite-colored Consumers button back to the plain link on-color.
			if (bt == btComposite)
			{
				// Special case: the "Composite consumers " button should appear only when "Composite apps" is on
				checkConsumersAsComp.Visible = bt.BackColor == onColor;
				// and force it off when the composits are not used anymore
				if (bt.BackColor == offColor)
					checkConsumersAsComp.Checked = false;
			}

			// Checked again after every toggle, since turning any application or composite button
			// on or off can change the condition.
			checkShowAppsCond.Visible = needsConditionalApps();
		}

		// Main function for customizing the form's content
		private void FormAssetSelectDlg_Load(object sender, EventArgs e)
		{
			// Adjust the form's width so that the tiny split bar can be seen
			m_imageWidth = panel1.Width;
			// 18 pixels keeps the one-pixel splitter visible beside the left panel.
			m_formWidth = m_imageWidth + 18;

			// Start by hiding the lower panel
			collapsePanel2();

			// Initialize (or show) the 'checkbox' for return immediate save of selection updates
			checkSave.Checked = SaveOnSelectionChange;

			// Prepare the browser for later use
			FsB.SetBrowserEnvironment(docBrowser);	// Set rendering environment KEY=APIV

			// Adjust the Entities panel to offer only available options
			prepareControls();

			// Must come after prepareControls: showEdited needs the button Tags to look up
			// offColors and the domain Tags to tick the checkboxes.
			rebuidComboFilters(true);
		}

		// Re-build the list of available AssetTreeDisplayChoice objects in both 'User' and 'Generic' groups.
		// Then refill the combo box and rebuild the associated "edited copy" of the selected choice.
		private void rebuidComboFilters(bool updateControlsBeforeSelect = false)
		{
			// Returns the LastUsed item, or else the first combo item.
			AssetTreeDisplayChoice selectedItem = populateComboFilters();

			// The copy is built and shown before the selection is set. The SelectedIndexChanged
			// handler raised by the next line then collects controls that already show
			// selectedItem.
			createAndUpdateEditedCopy(selectedItem);
			showEdited();

			comboViewType.SelectedItem = selectedItem;
		}

		// This method must adapt the form to the content of the `Source` object. Supposedly the source holds a projection
		// of the soa model (or parts of it) and we need to adapt our problem domain filter (and maybe other stuff)
		// so that the projection can be understood as an abstraction we're capable to handle.
		private void prepareControls()
		{
			// First, assign entity types to opportune controls                     
			btApplication.Tag = typeof(ApplEntity);
			// Each of the three realm rows shares the entity type of its column, so each column
			// has one color pair for all realms.
			btApplVersion.Tag = typeof(ApplEntity);
			btDeployedAppl.Tag = typeof(ApplEntity);
			btService.Tag = typeof(ServiceEntity);
			btSrvVersion.Tag = typeof(ServiceEntity);
			btDeployedSrv.Tag = typeof(ServiceEntity);
			// Colored as a service, although collectEntitiesChoice and showEntityChoices record
			// this button as (Target, EndpointEntity).
			btEndpoint.Tag = typeof(ServiceEntity);
			btConsumersSrv.Tag = typeof(LinkEntity);
			btConsumersVer.Tag = typeof(LinkEntity);
			btConsumersEp.Tag = typeof(LinkEntity);
			// btBusinessUnit and btOrganization get no Tag, so the color loops skip them and no
			// click handler is attached to them.
			btComposite.Tag = typeof(CompositeApplEntity);

			// Readjust labels & visibility of the domain checkboxes
			m_DomainChkBoxes = new List<CheckBox> { chkDomain1, chkDomain2, chkDomain3, chkDomain4 };
			// Only as many checkboxes as there are domains become visible. The rest stay hidden
			// with a null Tag and are ignored by showEdited and collectUserInput.
			for (int i = 0; i < SoaBrowser.AllServiceDomains.Count; i++)
			{
				m_DomainChkBoxes[i].Visible = true;
				m_DomainChkBoxes[i].Text = SoaBrowser.AllServiceDomains[i].Name;
				m_DomainChkBoxes[i].Tag = SoaBrowser.AllServiceDomains[i];
			}
		}

		private void createAndUpdateEditedCopy(AssetTreeDisplayChoice selectedItemToBe)
		{
			// Starts from a fresh object so nothing from the previously selected choice carries
			// over.
			m_editedCopy = new AssetTreeDisplayChoice("never visible");
			m_editedCopy.UpdateFromPeer(selectedItemToBe, true);
		}

		private void updateEditedCopy()
		{
			// Keeps the same m_editedCopy instance and overwrites it from the newly selected combo
			// item.
			AssetTreeDisplayChoice selectedItemToBe = comboViewType.SelectedItem as AssetTreeDisplayChoice;
			if (selectedItemToBe == null)	// Should never happen...
				throw new Exception("Internal error in FormAssetSelectDlg - comboBox item not AssetTreeDisplayChoice! Items count =" + comboViewType.Items.Count);

			m_editedCopy.UpdateFromPeer(selectedItemToBe, true);
		}

		// Fill the form according to the content of the Edited local variable.
		private void showEdited()
		{
			// All three are cleared first. Any PathSwitch other than Target or Realizing,
			// including Origin, selects Outline.
			rbOutline.Checked = rbRealization.Checked = rbDeployment.Checked = false;
			if (m_editedCopy.PathSwitch == Realm.Target)
				rbDeployment.Checked = true;
			else if (m_editedCopy.PathSwitch == Realm.Realizing)
				rbRealization.Checked = true;
			else
				rbOutline.Checked = true;

			// Apply the choice of domains
			foreach (Control c in chkDomain1.Parent.Controls)
			{
				// Exact type comparison, so only plain CheckBox controls inside the domains group
				// box are considered.
				if (c.GetType() != typeof(CheckBox))
					continue;
				CheckBox cb = (CheckBox)c;
				if (cb.Tag != null)
				{
					ServiceDomainEntity sd = cb.Tag as ServiceDomainEntity;
					if (sd != null)
						cb.Checked = m_editedCopy.DomainsChoice.Contains(sd);
				}
			}

			// Mapping choice between checkboxes and features/variables
			radioAsHost.Checked = m_editedCopy.UndefinedUseAsHost;
			// The two radios are set explicitly as opposites. Writing only one of them would not
			// uncheck the other when it is false.
			radioAsAddr.Checked = !m_editedCopy.UndefinedUseAsHost;
			checkHideGenerics.Checked = m_editedCopy.HideGenericElts;
			checkHideExtBUs.Checked = m_editedCopy.HideExtBusinessUnits;
			checkHideExtApps.Checked = m_editedCopy.HideExtApps;
			checkShowAppsCond.Checked = m_editedCopy.ShowCompositeOrApps;
			// Setting this checkbox can fire its CheckedChanged handler and recolor Consumers.
			// showEntityChoices runs afterwards and repaints every button, so the final colors
			// come from m_editedCopy.
			checkConsumersAsComp.Checked = m_editedCopy.ShowCompositeConsumers;

			// Set visibility first, then adjust color according to the Edited settings, which
			// also take care of the Composite domain-dependent settings.
			showEntityChoices();
		}


		/// <summary>
		/// Repaints the buttons from m_editedCopy.EntitiesToShow. Every tagged button is first
		/// reset to off, then each listed (realm, type) entry turns one button on. An entry whose
		/// realm or type has no branch below is ignored. Origin-realm consumers are painted in the
		/// Composite on-color when checkConsumersAsComp is checked, so showEdited must set that box
		/// before calling this.
		/// </summary>
		private void showEntityChoices()
		{
			// First, default color to off - this reset the additional wrinkles for the Consumers
			foreach (Control c in btApplication.Parent.Controls)
			{
				if (c.GetType() != typeof(Button))
					continue;
				Button b = (Button)c;
				if (b.Tag != null)
				{
					// Every tagged button carries a Type, so the cast always succeeds and the key
					// is always in offColors.
					b.BackColor = offColors[(Type)b.Tag];
				}
			}

			// Setting the higher level (AGENT) OR-that
			
			foreach (Tuple<Realm, Type> inf in m_editedCopy.EntitiesToShow)
			{
				switch (inf.Item1)
				{
					case Realm.Origin: // AGENTs i.e. Business Appl, Applications & Businesses
						if (inf.Item2 == typeof(ApplEntity))
							btApplication.BackColor = onColors[inf.Item2];
						else if (inf.Item2 == typeof(ServiceEntity))
							btService.BackColor = onColors[inf.Item2];
						else if (inf.Item2 == typeof(LinkEntity))
							btConsumersSrv.BackColor = checkConsumersAsComp.Checked ? onColors[typeof(CompositeApplEntity)] : onColors[inf.Item2];
						else if (inf.Item2 == typeof(CompositeApplEntity))
							btComposite.BackColor = onColors[inf.Item2];
						break;
					case Realm.Realizing: // Virtual
						if (inf.Item2 == typeof(ApplEntity))
							btApplVersion.BackColor = onColors[inf.Item2];
						else if (inf.Item2 == typeof(ServiceEntity))
							btSrvVersion.BackColor = onColors[inf.Item2];
						else if (inf.Item2 == typeof(LinkEntity))
							btConsumersVer.BackColor = onColors[inf.Item2];
						break;
					case Realm.Target: // Production (srv)
						if (inf.Item2 == typeof(ApplEntity))
							btDeployedAppl.BackColor = onColors[typeof(ApplEntity)];
						else if (inf.Item2 == typeof(ServiceEntity))
							btDeployedSrv.BackColor = onColors[typeof(ServiceEntity)];
						else if (inf.Item2 == typeof(LinkEntity))
							btConsumersEp.BackColor = onColors[typeof(LinkEntity)];
						else if (inf.Item2 == typeof(EndpointEntity))
							btEndpoint.BackColor = onColors[typeof(ServiceEntity)];
						break;
				}
			}
		}


		/// <summary>
		/// Inverse of showEdited: copies every control into m_editedCopy. DomainsChoice is replaced
		/// by a new list rather than changed in place. Ends with collectEntitiesChoice, so
		/// EntitiesToShow always matches the buttons as they are now.
		/// </summary>
		private void collectUserInput()
		{
			m_editedCopy.ShowCompositeConsumers = checkConsumersAsComp.Checked;
			m_editedCopy.ShowCompositeOrApps = checkShowAppsCond.Checked;
			m_editedCopy.HideGenericElts = checkHideGenerics.Checked;
			m_editedCopy.UndefinedUseAsHost = radioAsHost.Checked;
			m_editedCopy.HideExtBusinessUnits = checkHideExtBUs.Checked;
			m_editedCopy.HideExtApps = checkHideExtApps.Checked;

			// Get the choice of domains
			List<ServiceDomainEntity> domainSelection = new List<ServiceDomainEntity>();
			// Only ticked checkboxes that carry a domain Tag are collected. Hidden spare boxes
			// have no Tag and never contribute.
			foreach (Control c in chkDomain1.Parent.Controls)
			{
				if (c.GetType() != typeof(CheckBox))
					continue;
				CheckBox cb = (CheckBox)c;
				if (cb.Tag != null)
				{
					if (cb.Checked)
						domainSelection.Add((ServiceDomainEntity)cb.Tag);
				}
			}
			m_editedCopy.DomainsChoice = domainSelection;

			// Same mapping as in showEdited, read in reverse: Outline maps back to Realm.Origin.
			if (rbDeployment.Checked)
				m_editedCopy.PathSwitch = Realm.Target;
			else if (rbRealization.Checked)
				m_editedCopy.PathSwitch = Realm.Realizing;
			else
				m_editedCopy.PathSwitch = Realm.Origin;

			collectEntitiesChoice();
		}


		/// <summary>
		/// Turns button colors into the (realm, type) list, in a fixed order: composites, then the
		/// application column, services, endpoint, consumers. For example, with only Application
		/// and API Version on, the list is [(Origin, ApplEntity), (Realizing, ServiceEntity)]. With
		/// every button off, the list is empty.
		/// </summary>
		private void collectEntitiesChoice()
		{
			List<Tuple<Realm, Type>> treeChoice = new List<Tuple<Realm, Type>>();

			// Start by AGENTs decomposition
			if (btComposite.BackColor != offColors[typeof(CompositeApplEntity)])
				treeChoice.Add(new Tuple<Realm, Type>(Realm.Origin, typeof(CompositeApplEntity)));
			if (btApplication.BackColor != offColors[typeof(ApplEntity)])
				treeChoice.Add(new Tuple<Realm, Type>(Realm.Origin, typeof(ApplEntity)));
			if (btApplVersion.BackColor != offColors[typeof(ApplEntity)])
				treeChoice.Add(new Tuple<Realm, Type>(Realm.Realizing, typeof(ApplEntity)));
			if (btDeployedAppl.BackColor != offColors[typeof(ApplEntity)])
				treeChoice.Add(new Tuple<Realm, Type>(Realm.Target, typeof(ApplEntity)));
			if (btService.BackColor != offColors[typeof(ServiceEntity)])
				treeChoice.Add(new Tuple<Realm, Type>(Realm.Origin, typeof(ServiceEntity)));
			if (btSrvVersion.BackColor != offColors[typeof(ServiceEntity)])
				treeChoice.Add(new Tuple<Realm, Type>(Realm.Realizing, typeof(ServiceEntity)));
			if (btDeployedSrv.BackColor != offColors[typeof(ServiceEntity)])
				treeChoice.Add(new Tuple<Realm, Type>(Realm.Target, typeof(ServiceEntity)));
			// Tested against the ServiceEntity off-color, matching its Tag.
			if (btEndpoint.BackColor != offColors[typeof(ServiceEntity)])
				treeChoice.Add(new Tuple<Realm, Type>(Realm.Target, typeof(EndpointEntity)));
			if (btConsumersSrv.BackColor != offColors[typeof(LinkEntity)])
				treeChoice.Add(new Tuple<Realm, Type>(Realm.Origin, typeof(LinkEntity)));
			if (btConsumersVer.BackColor != offColors[typeof(LinkEntity)])
				treeChoice.Add(new Tuple<Realm, Type>(Realm.Realizing, typeof(LinkEntity)));
			if (btConsumersEp.BackColor != offColors[typeof(LinkEntity)])
				treeChoice.Add(new Tuple<Realm, Type>(Realm.Target, typeof(LinkEntity)));

			m_editedCopy.EntitiesToShow = treeChoice;
		}


		// We need to address the particular case in which MOST of the displayed elements are APPLICATION instances
		// (source for Data entity, Applications entities, Consumer link, Allocation to hardare)
		// In this case it makes sense to ADD the composite appicaitons/producers in the display.
		private bool needsConditionalApps()
		{
			// True only when Composite is on and all three application buttons are off. For
			// example, Composite on plus Application on gives false, and the "Show Appl.Entity"
			// box is hidden.
			return btComposite.BackColor != offColors[typeof(CompositeApplEntity)]&&
				btApplication.BackColor == offColors[typeof(ApplEntity)] &&
				btApplVersion.BackColor == offColors[typeof(ApplEntity)] &&
				btDeployedAppl.BackColor == offColors[typeof(ApplEntity)];
		}


		/// <summary>
		/// Saves nothing. buttonCancel also carries DialogResult.Cancel, so the modal dialog ends
		/// with Cancel.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}


		/// <summary>
		/// Only swaps the Consumers button between the link on-color and the Composite on-color. A
		/// button that is off keeps its off-color in both directions.
		/// </summary>
		private void checkConsumersAsComp_CheckedChanged(object sender, EventArgs e)
		{
			// We need to switch the color of consumers, to visually inform the user that they may also
			// correspond to Composite.			
			if (checkConsumersAsComp.Checked && btConsumersSrv.BackColor != offColors[typeof(LinkEntity)])
				btConsumersSrv.BackColor = onColors[typeof(CompositeApplEntity)];
			else if (btConsumersSrv.BackColor == onColors[typeof(CompositeApplEntity)])
				btConsumersSrv.BackColor = onColors[typeof(LinkEntity)];
		}

		/// <summary>
		/// Activated fires on every focus return, so this flag limits the setup below to the first
		/// activation.
		/// </summary>
		bool m_activated = false;
		private void FormAssetSelectDlg_Activated(object sender, EventArgs e)
		{
			// Called upon return from ModelForm only the first time
			if (m_activated)
				return;
			m_activated = true;

			Doc.SET_OUTPUT(docBrowser, Doc.Context.FAssetSelect);  // Set rendering environment KEY=APIV
			Icon = FsB.GetIcon();

			// Any realm counts here. EntitiesToShow must already be filled, which the Load handler
			// guarantees through rebuidComboFilters.
			bool hasComposites = m_editedCopy.EntitiesToShow.Find(t => t.Item2 == typeof(CompositeApplEntity)) != null;
			// Specifically as a candidate for the detailed refinement scenario, we need to offer this criteria even when
			// the diagram starts from composites.
			checkConsumersAsComp.Visible = hasComposites;

			// If this is the case, we also need to activate the CheckBox for complementary display of Applications
			// if the composites model we start from stops above the Application level.
			checkShowAppsCond.Visible = needsConditionalApps();
		}

		/// <summary>
		/// Toggles the documentation pane: collapsed widens to 2.5 times, expanded shrinks back.
		/// </summary>
		private void buttonDoc_Click(object sender, EventArgs e)
		{
			if (splitContainer1.Panel2Collapsed)
				expandPanel2();
			else
				collapsePanel2();
		}

		/// <summary>
		/// The splitter stays at the left panel width, so only the form width decides how much of
		/// Panel2 is visible.
		/// </summary>
		private void collapsePanel2()
		{
			splitContainer1.SuspendLayout();
			Width = m_formWidth;
			splitContainer1.Panel2Collapsed = true;
			splitContainer1.SplitterDistance = m_imageWidth;
			splitContainer1.ResumeLayout();
		}

		private void expandPanel2()
		{
			splitContainer1.SuspendLayout();
			Width = (int)(m_formWidth * 2.5f);
			splitContainer1.Panel2Collapsed = false;
			splitContainer1.SplitterDistance = m_imageWidth;
			splitContainer1.ResumeLayout();
		}

		/// <summary>
		/// Fills the combo with the user choices, sorted, followed by the generic choices in their
		/// stored order. Returns the item whose name equals LastUsed exactly; if LastUsed is blank
		/// or unmatched, it returns the first item. It needs at least one choice, since Items[0] is
		/// read.
		/// </summary>
		private AssetTreeDisplayChoice populateComboFilters()
		{
			comboViewType.Items.Clear();
			List<AssetTreeDisplayChoice> crtChoices = new List<AssetTreeDisplayChoice>();
			
			// Gather input choices
			crtChoices.AddRange(AssetTreeDisplayChoice.UserChoices);
			// Sorting happens before the generics are appended, so only user choices are
			// reordered.
			crtChoices.Sort();
			crtChoices.AddRange(AssetTreeDisplayChoice.GenericChoices);

			// Fill combo  
			comboViewType.Items.AddRange(crtChoices.ToArray());

			// Now select the last used object
			if (string.IsNullOrWhiteSpace(AssetTreeDisplayChoice.LastUsed))
				return comboViewType.Items[0] as AssetTreeDisplayChoice; // probably equals to the Unnamed view option			

			AssetTreeDisplayChoice target = crtChoices.Find(c => c.ChoiceName.Equals(AssetTreeDisplayChoice.LastUsed));
			if (target == null)
				return comboViewType.Items[0] as AssetTreeDisplayChoice;

			return target;
		}

		// Depending on the context (choice category & user demands) the buttons of the tool bar must be enabled or not
		private void adjustButtons()
		{
			// SelectedItem must be set before this runs. The unnamed test comes first, so an
			// unnamed item gets Save even if it would also count as generic.
			AssetTreeDisplayChoice selectedItem = comboViewType.SelectedItem as AssetTreeDisplayChoice;

			// 'Save as' function does need current selection but does not assume anything on the flow.

			// Button ALL must be set first, even when the current choice is generic.
			buttonDeleteAll.Enabled = AssetTreeDisplayChoice.UserChoices.Count > 0;

			// Basic case 'unnamed' (do not support optional RENAME)
			if (selectedItem.IsUnnamed())
			{
				buttonSave.Enabled = true;
				buttonSaveAs.Enabled = true;
				buttonDelete.Enabled = false;
				buttonRename.Enabled = false;
				return;
			}

			// Basic case 'generic' should be considered before user choice, because case 'unnamed' is also a successful 'GetChoice'
			if (selectedItem.IsGeneric())
			{
				buttonSave.Enabled = false;
				buttonDelete.Enabled = false;
				buttonRename.Enabled = false;
				buttonSaveAs.Enabled = true;
				return;
			}

			// Default case = user (Named) choice.
			buttonSave.Enabled = true;
			buttonSaveAs.Enabled = true;
			buttonDelete.Enabled = true;
			buttonRename.Enabled = true;
		}


		/// <summary>
		/// Loops until the name is accepted or the user declines a retry; declining returns "". A
		/// name is rejected when it is empty, starts with '_', or has '_' as its second character.
		/// It is also rejected when it exactly matches an existing user choice name
		/// (case-sensitive). For example, "a_b" is refused but "ab_" passes. Callers treat an empty
		/// or whitespace result as "no name".
		/// </summary>
		private string getNewName()
		{
			string newName = "";
			bool INPUT = false;
			while (!INPUT)
			{
				using (FormTextInput ftIn = new FormTextInput("Enter new name"))
				{
					if (ftIn.ShowDialog(this) != DialogResult.OK)
						return newName;
					newName = ftIn.TextInput;
				}
				if (string.IsNullOrEmpty(newName) || newName[0] == '_' || (newName.Length > 1 && newName[1] == '_'))
				{
					if (FsB.PROMPT("Name empty or underscore detected in the first two characters. You want to retry entering the name?", MessageBoxButtons.YesNo) == DialogResult.No)
					{
						INPUT = true;
						newName = "";
					}
				}
				else if (AssetTreeDisplayChoice.UserChoices.Find(c => c.ChoiceName.Equals(newName)) != null)
				{
					if (FsB.PROMPT("Name already used. You want to retry entering the name?", MessageBoxButtons.YesNo) == DialogResult.No)
					{
						INPUT = true;
						newName = "";
					}
				}
				else
				{
					INPUT = true;
				}
			}
			return newName;
		}

		private void FormAssetSelectDlg_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		// The reading of user input produces a RAW data collection in the temporary item focus (called 'edited').
		// Then this edited copy will be utilized to extract a NAMED object item in the standard choices repository (so this is not a clone).
		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Perform all consistency checks in preparation of changes to the list of view options.
			// Save the selection executing the price description below but let the 'saved' name argument to true because
			// we need to inform the form that the final value must be UNNAMED, which will always be correct (even the user choice was already named, 
			// or was a generic choice.
			bool saveSuccess = true;	// true is default assignment (for the case saveTask = false)
			// Returns early, leaving the dialog open, when the edits are incoherent or the save
			// prompt is cancelled.
			if (!saveUserInputOnEvent(out saveSuccess))
				return;

			// When generic edits were just saved into the unnamed entry, that entry becomes
			// LastUsed. Otherwise the selected choice's own name does.
			AssetTreeDisplayChoice.SetLastUsed(saveSuccess?AssetTreeDisplayChoice.UnNamedChoiceName:(comboViewType.SelectedItem as AssetTreeDisplayChoice).ChoiceName);
			// Setting DialogResult on a modal form closes it.
			DialogResult = DialogResult.OK;
		}


		// Begin of edition cycle
		private void comboViewType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Save the potential changes of the previous user selection, if relevant.
			// But 'saveUserSelection' also calls StandardComboFill, so this process MUST be appended at the end so that it
			// has the last word...
			bool savedToUnnamed;
			// The result is ignored, so the newly selected item is loaded whether or not the
			// previous edits were saved.
			saveUserInputOnEvent(out savedToUnnamed); 

			// Order matters: the copy is reloaded from the new item, then shown, then the toolbar
			// buttons are enabled to match its category.
			updateEditedCopy();
			showEdited();
			adjustButtons();
		}


		// Caution : this method reads values stored in the controls of the form.
		private bool saveUserInputOnEvent(out bool savedToUnnamed, bool saveCommand = false)
		{
			// Returns false after a coherence warning or a Cancel at the prompt, and true in every
			// other case, including a declined save. savedToUnnamed becomes true only when edits
			// to a generic choice are committed into the unnamed entry. The comparison is made
			// against the stored choice found by m_editedCopy.ChoiceName.
			savedToUnnamed = false;

			// Start by collecting user input & O-R-sets processing					  
			collectUserInput();

			// Check now for coherence of the complex state we achieved
			string FeedBack;
			if (!m_editedCopy.IsCoherent(out FeedBack))
			{
				FsB.INFORM_WARNING(FeedBack);
				return false;
			}

			// Now confront the result to the existing choices
			AssetTreeDisplayChoice refExists = AssetTreeDisplayChoice.GetChoice(m_editedCopy.ChoiceName, true);
			if (!m_editedCopy.IsEqual(refExists, false))
			{
				// Avoid useless calls to this condition test (such as when pressing OK button)
				bool saveTask = SaveOnSelectionChange || saveCommand;
				if (!saveTask) // Not already authorized from setup switch
				{
					// Ask the user to decide
					DialogResult drSave = FsB.PROMPT("Save changes made to '" + refExists.ChoiceName + (refExists.IsGeneric() ? "' into 'unnamed'?" : "?"), MessageBoxButtons.YesNoCancel);
					if (drSave == DialogResult.Cancel)
						return false; // There may be a better value (e.g. resistance to a standard exit from dialog Box)

					saveTask = (drSave == DialogResult.Yes);
				}

				// Immediate commit in the repository but with different options depending on the nature of the exiting choice
				if (saveTask)
				{
					// Generic choices are never overwritten; their edits go to the unnamed entry.
					// The combo is rebuilt only when that entry has just been created, so that it
					// appears in the list.
					if (refExists.IsGeneric())
					{
						bool newUnnamed;
						AssetTreeDisplayChoice entry = AssetTreeDisplayChoice.GetOrCreateUnnamed(out newUnnamed);
						savedToUnnamed = true;
						entry.UpdateFromPeer(m_editedCopy, false);

						if (newUnnamed)
							rebuidComboFilters(false);
					}
					else
					{
						refExists.UpdateFromPeer(m_editedCopy, false);
					}
				}
			}
			else
			{
				// Here identity means there was NO SAVE (even when the save request call comes from SaveIt command) so
				// let the user know with a message.
				if(saveCommand)
					FsB.INFORM("No changes to save");
			}
			return true;
		}


		/// <summary>
		/// Generic choices are refused here. An unnamed choice cannot reach this handler, because
		/// adjustButtons disables Rename for it.
		/// </summary>
		private void buttonRename_Click(object sender, EventArgs e)
		{
			AssetTreeDisplayChoice selected = comboViewType.SelectedItem as AssetTreeDisplayChoice;
			if (selected.IsGeneric())
			{
				FsB.INFORM("Cannot rename a generic choice. Use 'Save as' instead.");
				return;
			}

			string newName = getNewName();
			if (string.IsNullOrWhiteSpace(newName))
				return;

			if (!selected.Rename(newName, out string errorMsg))
			{
				FsB.INFORM(errorMsg);
				return;
			}

			// Force refresh from data.
			rebuidComboFilters(false);
			// Reselects the renamed object, because rebuidComboFilters selects LastUsed instead.
			comboViewType.SelectedItem = selected;
		}


		private void buttonSaveAs_Click(object sender, EventArgs e)
		{
			doSaveAs();
		}

		/// <summary>
		/// Reads the controls, asks for a name, then creates the user entry and fills it from
		/// m_editedCopy. A blank name or a null result from AddUserChoice stops the process with
		/// nothing stored. Setting LastUsed before the rebuild makes the combo select the new
		/// entry.
		/// </summary>
		private void doSaveAs()
		{
			// Start by collecting user input & O-R-sets processing
			collectUserInput();		// We want to collect the context (all value) anyway ...
									// So that it becomes available after the UI disappears (to diag updater)

			string NewName = getNewName();
			if (string.IsNullOrWhiteSpace(NewName))
				return;  // ==> will hace focus again on the combo control, whose value is not confirmed.

			AssetTreeDisplayChoice newEntity = AssetTreeDisplayChoice.AddUserChoice(NewName);
			if (newEntity == null)
				return;

			// Refresh the content of the 'edited' version (to include the Name), then update the new user entry.
			collectUserInput();  // Yes again ==> now the 'edited' contains the 'ChoiceName'
			newEntity.UpdateFromPeer(m_editedCopy, false);

			// Remember the last used choice (was the 'unamed' item at the beginning of this method) and do ...
			AssetTreeDisplayChoice.SetLastUsed(NewName);

			// Use the common method to update. ==> Force recalculation
			rebuidComboFilters(false);
		}


		/// <summary>
		/// For an unnamed selection, Save As runs first. Execution then continues into the save
		/// below, now applied to the combo's new selection.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			// Case of Unnamed ==> cannot perform a 'Save', so jump to 'Save as'
			if ((comboViewType.SelectedItem as AssetTreeDisplayChoice).IsUnnamed())
			{
				doSaveAs();
				// NO MORE return; because there was a break down, the exit waited in doSaveAs() was the exit from the whole function
			}

			// Start by collecting user input & O-R-sets processing
			bool dummy;
			// saveCommand = true skips the Yes/No/Cancel prompt and reports "No changes to save"
			// when nothing differs.
			saveUserInputOnEvent(out dummy, true);
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			// After deletion the rebuild falls back to LastUsed, or to the first item if that name
			// is gone.
			AssetTreeDisplayChoice.DeleteUserChoice(comboViewType.SelectedItem as AssetTreeDisplayChoice);
			rebuidComboFilters(false);
		}

		private void buttonDeleteAll_Click(object sender, EventArgs e)
		{
			// Asks for confirmation only when more than one user choice exists; a single one is
			// deleted without asking.
			if(AssetTreeDisplayChoice.UserChoices.Count>1)
			{
				if (FsB.PROMPT("Are you sure you want to delete " + AssetTreeDisplayChoice.UserChoices.Count.ToString() + " definitions?", MessageBoxButtons.YesNo) == DialogResult.No)
					return;
			}
			AssetTreeDisplayChoice.DeleteAllUserChoices();
			rebuidComboFilters(false);
		}

        private void checkSave_CheckedChanged(object sender, EventArgs e)
        {
			// Static, so the choice carries over to later instances of this dialog, which read it
			// at Load.
			SaveOnSelectionChange = checkSave.Checked;
        }

		public static bool SaveOnSelectionChange { get; set; } = false;

		private IContainer components = null;

		/// <summary>
		/// Standard designer disposal of the components container, followed by the base form
		/// disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. bt_Click is attached to the eleven entity buttons; Business Unit and
		/// Organization have no handler. The BackColors set here for tagged buttons are overwritten
		/// by showEntityChoices during Load. The domain checkboxes start hidden until
		/// prepareControls shows them.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAssetSelectDlg));
			this.buttonOK = new Button();
			this.panel2 = new Panel();
			this.buttonCancel = new Button();
			this.panel3 = new Panel();
			this.checkSave = new CheckBox();
			this.toolStrip1 = new ToolStrip();
			this.comboViewType = new ToolStripComboBox();
			this.buttonRename = new ToolStripButton();
			this.buttonSaveAs = new ToolStripButton();
			this.buttonSave = new ToolStripButton();
			this.buttonDelete = new ToolStripButton();
			this.buttonDeleteAll = new ToolStripButton();
			this.buttonDoc = new ToolStripButton();
			this.splitContainer1 = new SplitContainer();
			this.panel1 = new Panel();
			this.checkHideGenerics = new CheckBox();
			this.checkShowAppsCond = new CheckBox();
			this.checkConsumersAsComp = new CheckBox();
			this.btComposite = new Button();
			this.checkHideExtBUs = new CheckBox();
			this.checkHideExtApps = new CheckBox();
			this.groupBox2 = new GroupBox();
			this.radioAsHost = new RadioButton();
			this.radioAsAddr = new RadioButton();
			this.groupBox1 = new GroupBox();
			this.chkDomain4 = new CheckBox();
			this.chkDomain3 = new CheckBox();
			this.chkDomain2 = new CheckBox();
			this.chkDomain1 = new CheckBox();
			this.rbDeployment = new RadioButton();
			this.rbRealization = new RadioButton();
			this.rbOutline = new RadioButton();
			this.btEndpoint = new Button();
			this.btConsumersEp = new Button();
			this.btConsumersVer = new Button();
			this.btConsumersSrv = new Button();
			this.btService = new Button();
			this.btSrvVersion = new Button();
			this.btDeployedSrv = new Button();
			this.btDeployedAppl = new Button();
			this.btApplVersion = new Button();
			this.btApplication = new Button();
			this.btBusinessUnit = new Button();
			this.btOrganization = new Button();
			this.docBrowser = new WebView2();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			((ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)(this.docBrowser)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Font = new Font("Segoe UI", 17F, FontStyle.Bold, GraphicsUnit.Pixel);
			this.buttonOK.ForeColor = SystemColors.ControlDarkDark;
			this.buttonOK.Location = new Point(205, 7);
			this.buttonOK.Margin = new Padding(4, 7, 4, 7);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(102, 53);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "Done";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			// 
			// panel2
			// 
			this.panel2.BackColor = SystemColors.Control;
			this.panel2.Controls.Add(this.buttonCancel);
			this.panel2.Controls.Add(this.buttonOK);
			this.panel2.Dock = DockStyle.Bottom;
			this.panel2.Location = new Point(0, 771);
			this.panel2.Margin = new Padding(4);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(623, 67);
			this.panel2.TabIndex = 5;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Font = new Font("Segoe UI", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.buttonCancel.ForeColor = SystemColors.ControlDarkDark;
			this.buttonCancel.Location = new Point(332, 7);
			this.buttonCancel.Margin = new Padding(4, 7, 4, 7);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(102, 53);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "CANCEL";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			// 
			// panel3
			// 
			this.panel3.BackColor = SystemColors.Control;
			this.panel3.Controls.Add(this.checkSave);
			this.panel3.Controls.Add(this.toolStrip1);
			this.panel3.Dock = DockStyle.Top;
			this.panel3.Location = new Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new Size(623, 75);
			this.panel3.TabIndex = 6;
			// 
			// checkSave
			// 
			this.checkSave.AutoSize = true;
			this.checkSave.FlatAppearance.BorderColor = Color.Silver;
			this.checkSave.Font = new Font("Segoe UI", 14F, FontStyle.Italic | FontStyle.Underline, GraphicsUnit.Pixel);
			this.checkSave.ForeColor = Color.DarkBlue;
			this.checkSave.Location = new Point(7, 42);
			this.checkSave.Margin = new Padding(4);
			this.checkSave.Name = "checkSave";
			this.checkSave.Size = new Size(444, 23);
			this.checkSave.TabIndex = 25;
			this.checkSave.Text = "Auto-save modifications when exiting and on the selection change";
			this.checkSave.UseVisualStyleBackColor = true;
			this.checkSave.CheckedChanged += new EventHandler(this.checkSave_CheckedChanged);
			// 
			// toolStrip1
			// 
			this.toolStrip1.ImageScalingSize = new Size(20, 20);
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
			this.comboViewType,
			this.buttonRename,
			this.buttonSaveAs,
			this.buttonSave,
			this.buttonDelete,
			this.buttonDeleteAll,
			this.buttonDoc});
			this.toolStrip1.Location = new Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(623, 43);
			this.toolStrip1.TabIndex = 7;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// comboViewType
			// 
			this.comboViewType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboViewType.Font = new Font("Segoe UI", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
			this.comboViewType.Margin = new Padding(1, 3, 1, 3);
			this.comboViewType.Name = "comboViewType";
			this.comboViewType.Size = new Size(255, 37);
			this.comboViewType.SelectedIndexChanged += new EventHandler(this.comboViewType_SelectedIndexChanged);
			// 
			// buttonRename
			// 
			this.buttonRename.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.buttonRename.Font = new Font("Segoe UI", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
			this.buttonRename.Image = SoaGui.Properties.Resources.rename_small;
			this.buttonRename.ImageScaling = ToolStripItemImageScaling.None;
			this.buttonRename.ImageTransparentColor = Color.Magenta;
			this.buttonRename.Margin = new Padding(4, 1, 0, 2);
			this.buttonRename.Name = "buttonRename";
			this.buttonRename.Size = new Size(50, 40);
			this.buttonRename.Text = "toolStripButton1";
			this.buttonRename.ToolTipText = "Rename the displayed View Options";
			this.buttonRename.Click += new EventHandler(this.buttonRename_Click);
			// 
			// buttonSaveAs
			// 
			this.buttonSaveAs.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.buttonSaveAs.Font = new Font("Segoe UI", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
			this.buttonSaveAs.Image = SoaGui.Properties.Resources.save_as_icon_28;
			this.buttonSaveAs.ImageScaling = ToolStripItemImageScaling.None;
			this.buttonSaveAs.ImageTransparentColor = Color.Magenta;
			this.buttonSaveAs.Margin = new Padding(2, 0, 0, 0);
			this.buttonSaveAs.Name = "buttonSaveAs";
			this.buttonSaveAs.Size = new Size(50, 43);
			this.buttonSaveAs.TextImageRelation = TextImageRelation.Overlay;
			this.buttonSaveAs.ToolTipText = "Save the selected View Options with another name (including the applied changes).";
			this.buttonSaveAs.Click += new EventHandler(this.buttonSaveAs_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.buttonSave.Font = new Font("Segoe UI", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
			this.buttonSave.Image = SoaGui.Properties.Resources.save_icon_28;
			this.buttonSave.ImageScaling = ToolStripItemImageScaling.None;
			this.buttonSave.ImageTransparentColor = Color.Magenta;
			this.buttonSave.Margin = new Padding(2, 0, 0, 0);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new Size(50, 43);
			this.buttonSave.TextImageRelation = TextImageRelation.Overlay;
			this.buttonSave.ToolTipText = "Save changes of the selected View Options.";
			this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.buttonDelete.Font = new Font("Segoe UI", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
			this.buttonDelete.Image = SoaGui.Properties.Resources.erase;
			this.buttonDelete.ImageTransparentColor = Color.Magenta;
			this.buttonDelete.Margin = new Padding(2, 1, 0, 2);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Padding = new Padding(11, 0, 11, 0);
			this.buttonDelete.Size = new Size(46, 40);
			this.buttonDelete.ToolTipText = "Remove permanently the selected View Options.";
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
			// 
			// buttonDeleteAll
			// 
			this.buttonDeleteAll.Font = new Font("Segoe UI", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
			this.buttonDeleteAll.Image = SoaGui.Properties.Resources.erase;
			this.buttonDeleteAll.ImageTransparentColor = Color.Magenta;
			this.buttonDeleteAll.Margin = new Padding(2, 1, 8, 2);
			this.buttonDeleteAll.Name = "buttonDeleteAll";
			this.buttonDeleteAll.Size = new Size(52, 40);
			this.buttonDeleteAll.Text = "All";
			this.buttonDeleteAll.ToolTipText = "Remove permanently ALL user defined View Options.";
			this.buttonDeleteAll.Click += new EventHandler(this.buttonDeleteAll_Click);
			// 
			// buttonDoc
			// 
			this.buttonDoc.Alignment = ToolStripItemAlignment.Right;
			this.buttonDoc.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.buttonDoc.Image = SoaGui.Properties.Resources.book;
			this.buttonDoc.ImageScaling = ToolStripItemImageScaling.None;
			this.buttonDoc.ImageTransparentColor = Color.Magenta;
			this.buttonDoc.Margin = new Padding(0, 1, 5, 2);
			this.buttonDoc.Name = "buttonDoc";
			this.buttonDoc.Padding = new Padding(5, 0, 5, 0);
			this.buttonDoc.Size = new Size(46, 40);
			this.buttonDoc.Click += new EventHandler(this.buttonDoc_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = DockStyle.Fill;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.panel1);
			this.splitContainer1.Panel1.Controls.Add(this.panel3);
			this.splitContainer1.Panel1.Controls.Add(this.panel2);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.BackColor = Color.White;
			this.splitContainer1.Panel2.Controls.Add(this.docBrowser);
			this.splitContainer1.Panel2MinSize = 0;
			this.splitContainer1.Size = new Size(717, 838);
			this.splitContainer1.SplitterDistance = 623;
			this.splitContainer1.SplitterWidth = 1;
			this.splitContainer1.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.BackColor = Color.White;
			this.panel1.BackgroundImage = ((Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.BackgroundImageLayout = ImageLayout.Stretch;
			this.panel1.Controls.Add(this.checkHideGenerics);
			this.panel1.Controls.Add(this.checkShowAppsCond);
			this.panel1.Controls.Add(this.checkConsumersAsComp);
			this.panel1.Controls.Add(this.btComposite);
			this.panel1.Controls.Add(this.checkHideExtBUs);
			this.panel1.Controls.Add(this.checkHideExtApps);
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.rbDeployment);
			this.panel1.Controls.Add(this.rbRealization);
			this.panel1.Controls.Add(this.rbOutline);
			this.panel1.Controls.Add(this.btEndpoint);
			this.panel1.Controls.Add(this.btConsumersEp);
			this.panel1.Controls.Add(this.btConsumersVer);
			this.panel1.Controls.Add(this.btConsumersSrv);
			this.panel1.Controls.Add(this.btService);
			this.panel1.Controls.Add(this.btSrvVersion);
			this.panel1.Controls.Add(this.btDeployedSrv);
			this.panel1.Controls.Add(this.btDeployedAppl);
			this.panel1.Controls.Add(this.btApplVersion);
			this.panel1.Controls.Add(this.btApplication);
			this.panel1.Controls.Add(this.btBusinessUnit);
			this.panel1.Controls.Add(this.btOrganization);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Font = new Font("Segoe UI", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.panel1.Location = new Point(0, 75);
			this.panel1.Margin = new Padding(4, 7, 4, 7);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(623, 696);
			this.panel1.TabIndex = 4;
			// 
			// checkHideGenerics
			// 
			this.checkHideGenerics.AutoSize = true;
			this.checkHideGenerics.FlatAppearance.BorderColor = Color.Silver;
			this.checkHideGenerics.Font = new Font("Segoe UI", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.checkHideGenerics.ForeColor = SystemColors.ControlDarkDark;
			this.checkHideGenerics.Location = new Point(7, 59);
			this.checkHideGenerics.Margin = new Padding(4);
			this.checkHideGenerics.Name = "checkHideGenerics";
			this.checkHideGenerics.Size = new Size(201, 27);
			this.checkHideGenerics.TabIndex = 26;
			this.checkHideGenerics.Text = "Hide Generic Elements";
			this.checkHideGenerics.UseVisualStyleBackColor = true;
			// 
			// checkShowAppsCond
			// 
			this.checkShowAppsCond.AutoSize = true;
			this.checkShowAppsCond.BackColor = Color.AntiqueWhite;
			this.checkShowAppsCond.Checked = true;
			this.checkShowAppsCond.CheckState = CheckState.Checked;
			this.checkShowAppsCond.FlatAppearance.BorderColor = Color.Silver;
			this.checkShowAppsCond.Font = new Font("Segoe UI", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.checkShowAppsCond.ForeColor = Color.Maroon;
			this.checkShowAppsCond.Location = new Point(232, 252);
			this.checkShowAppsCond.Margin = new Padding(4);
			this.checkShowAppsCond.Name = "checkShowAppsCond";
			this.checkShowAppsCond.Size = new Size(303, 24);
			this.checkShowAppsCond.TabIndex = 25;
			this.checkShowAppsCond.Text = "Show Appl.Entity if no owning Composite";
			this.checkShowAppsCond.UseVisualStyleBackColor = false;
			// 
			// checkConsumersAsComp
			// 
			this.checkConsumersAsComp.AutoSize = true;
			this.checkConsumersAsComp.FlatAppearance.BorderColor = Color.Silver;
			this.checkConsumersAsComp.Font = new Font("Segoe UI", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.checkConsumersAsComp.ForeColor = SystemColors.ControlDarkDark;
			this.checkConsumersAsComp.Location = new Point(289, 59);
			this.checkConsumersAsComp.Margin = new Padding(4);
			this.checkConsumersAsComp.Name = "checkConsumersAsComp";
			this.checkConsumersAsComp.Size = new Size(247, 27);
			this.checkConsumersAsComp.TabIndex = 24;
			this.checkConsumersAsComp.Text = "Show Composite Consumers";
			this.checkConsumersAsComp.UseVisualStyleBackColor = true;
			this.checkConsumersAsComp.CheckedChanged += new EventHandler(this.checkConsumersAsComp_CheckedChanged);
			// 
			// btComposite
			// 
			this.btComposite.BackColor = Color.Coral;
			this.btComposite.FlatAppearance.BorderSize = 0;
			this.btComposite.FlatStyle = FlatStyle.Flat;
			this.btComposite.Font = new Font("Segoe UI", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btComposite.ForeColor = Color.White;
			this.btComposite.Location = new Point(14, 238);
			this.btComposite.Margin = new Padding(0);
			this.btComposite.Name = "btComposite";
			this.btComposite.Size = new Size(175, 44);
			this.btComposite.TabIndex = 23;
			this.btComposite.Text = "Composite App.";
			this.btComposite.UseVisualStyleBackColor = false;
			this.btComposite.Click += new EventHandler(this.bt_Click);
			// 
			// checkHideExtBUs
			// 
			this.checkHideExtBUs.AutoSize = true;
			this.checkHideExtBUs.FlatAppearance.BorderColor = Color.Silver;
			this.checkHideExtBUs.Font = new Font("Segoe UI", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.checkHideExtBUs.ForeColor = SystemColors.ControlDarkDark;
			this.checkHideExtBUs.Location = new Point(7, 32);
			this.checkHideExtBUs.Margin = new Padding(4);
			this.checkHideExtBUs.Name = "checkHideExtBUs";
			this.checkHideExtBUs.Size = new Size(243, 27);
			this.checkHideExtBUs.TabIndex = 21;
			this.checkHideExtBUs.Text = "Hide external Business Units";
			this.checkHideExtBUs.UseVisualStyleBackColor = true;
			// 
			// checkHideExtApps
			// 
			this.checkHideExtApps.AutoSize = true;
			this.checkHideExtApps.FlatAppearance.BorderColor = Color.Silver;
			this.checkHideExtApps.Font = new Font("Segoe UI", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.checkHideExtApps.ForeColor = SystemColors.ControlDarkDark;
			this.checkHideExtApps.Location = new Point(7, 4);
			this.checkHideExtApps.Margin = new Padding(4);
			this.checkHideExtApps.Name = "checkHideExtApps";
			this.checkHideExtApps.Size = new Size(549, 27);
			this.checkHideExtApps.TabIndex = 22;
			this.checkHideExtApps.Text = "Hide external API Providers (Consuming Applications stay visible)";
			this.checkHideExtApps.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = Color.White;
			this.groupBox2.Controls.Add(this.radioAsHost);
			this.groupBox2.Controls.Add(this.radioAsAddr);
			this.groupBox2.FlatStyle = FlatStyle.Flat;
			this.groupBox2.Font = new Font("Segoe UI Semilight", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.groupBox2.Location = new Point(433, 94);
			this.groupBox2.Margin = new Padding(4);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new Padding(4);
			this.groupBox2.Size = new Size(166, 143);
			this.groupBox2.TabIndex = 20;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Show undefined use as: ";
			// 
			// radioAsHost
			// 
			this.radioAsHost.AutoSize = true;
			this.radioAsHost.BackColor = Color.White;
			this.radioAsHost.Font = new Font("Segoe UI", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.radioAsHost.ForeColor = SystemColors.ControlDarkDark;
			this.radioAsHost.Location = new Point(27, 94);
			this.radioAsHost.Margin = new Padding(4);
			this.radioAsHost.Name = "radioAsHost";
			this.radioAsHost.Size = new Size(76, 24);
			this.radioAsHost.TabIndex = 20;
			this.radioAsHost.Text = "as Host";
			this.radioAsHost.UseVisualStyleBackColor = false;
			// 
			// radioAsAddr
			// 
			this.radioAsAddr.AutoSize = true;
			this.radioAsAddr.BackColor = Color.White;
			this.radioAsAddr.Checked = true;
			this.radioAsAddr.Font = new Font("Segoe UI", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.radioAsAddr.ForeColor = SystemColors.ControlDarkDark;
			this.radioAsAddr.Location = new Point(26, 64);
			this.radioAsAddr.Margin = new Padding(4);
			this.radioAsAddr.Name = "radioAsAddr";
			this.radioAsAddr.Size = new Size(98, 24);
			this.radioAsAddr.TabIndex = 19;
			this.radioAsAddr.TabStop = true;
			this.radioAsAddr.Text = "as Address";
			this.radioAsAddr.UseVisualStyleBackColor = false;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = Color.White;
			this.groupBox1.Controls.Add(this.chkDomain4);
			this.groupBox1.Controls.Add(this.chkDomain3);
			this.groupBox1.Controls.Add(this.chkDomain2);
			this.groupBox1.Controls.Add(this.chkDomain1);
			this.groupBox1.FlatStyle = FlatStyle.System;
			this.groupBox1.Font = new Font("Segoe UI Semilight", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.groupBox1.Location = new Point(232, 94);
			this.groupBox1.Margin = new Padding(4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new Padding(4);
			this.groupBox1.Size = new Size(191, 143);
			this.groupBox1.TabIndex = 16;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Show Domains: ";
			// 
			// chkDomain4
			// 
			this.chkDomain4.AutoSize = true;
			this.chkDomain4.FlatAppearance.BorderColor = Color.Silver;
			this.chkDomain4.Font = new Font("Segoe UI", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.chkDomain4.ForeColor = SystemColors.ControlDarkDark;
			this.chkDomain4.Location = new Point(32, 113);
			this.chkDomain4.Margin = new Padding(4);
			this.chkDomain4.Name = "chkDomain4";
			this.chkDomain4.Size = new Size(87, 24);
			this.chkDomain4.TabIndex = 23;
			this.chkDomain4.Text = "domain4";
			this.chkDomain4.UseVisualStyleBackColor = true;
			this.chkDomain4.Visible = false;
			// 
			// chkDomain3
			// 
			this.chkDomain3.AutoSize = true;
			this.chkDomain3.FlatAppearance.BorderColor = Color.Silver;
			this.chkDomain3.Font = new Font("Segoe UI", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.chkDomain3.ForeColor = SystemColors.ControlDarkDark;
			this.chkDomain3.Location = new Point(32, 84);
			this.chkDomain3.Margin = new Padding(4);
			this.chkDomain3.Name = "chkDomain3";
			this.chkDomain3.Size = new Size(87, 24);
			this.chkDomain3.TabIndex = 22;
			this.chkDomain3.Text = "domain3";
			this.chkDomain3.UseVisualStyleBackColor = true;
			this.chkDomain3.Visible = false;
			// 
			// chkDomain2
			// 
			this.chkDomain2.AutoSize = true;
			this.chkDomain2.FlatAppearance.BorderColor = Color.Silver;
			this.chkDomain2.Font = new Font("Segoe UI", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.chkDomain2.ForeColor = SystemColors.ControlDarkDark;
			this.chkDomain2.Location = new Point(32, 55);
			this.chkDomain2.Margin = new Padding(4);
			this.chkDomain2.Name = "chkDomain2";
			this.chkDomain2.Size = new Size(87, 24);
			this.chkDomain2.TabIndex = 21;
			this.chkDomain2.Text = "domain2";
			this.chkDomain2.UseVisualStyleBackColor = true;
			this.chkDomain2.Visible = false;
			// 
			// chkDomain1
			// 
			this.chkDomain1.AutoSize = true;
			this.chkDomain1.FlatAppearance.BorderColor = Color.Silver;
			this.chkDomain1.Font = new Font("Segoe UI", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.chkDomain1.ForeColor = SystemColors.ControlDarkDark;
			this.chkDomain1.Location = new Point(32, 26);
			this.chkDomain1.Margin = new Padding(4);
			this.chkDomain1.Name = "chkDomain1";
			this.chkDomain1.Size = new Size(87, 24);
			this.chkDomain1.TabIndex = 20;
			this.chkDomain1.Text = "domain1";
			this.chkDomain1.UseVisualStyleBackColor = true;
			this.chkDomain1.Visible = false;
			// 
			// rbDeployment
			// 
			this.rbDeployment.AutoSize = true;
			this.rbDeployment.FlatAppearance.BorderColor = Color.Red;
			this.rbDeployment.FlatAppearance.BorderSize = 2;
			this.rbDeployment.FlatAppearance.CheckedBackColor = Color.Gray;
			this.rbDeployment.Font = new Font("Segoe UI", 19.8F);
			this.rbDeployment.ForeColor = Color.Red;
			this.rbDeployment.Location = new Point(206, 519);
			this.rbDeployment.Margin = new Padding(4);
			this.rbDeployment.Name = "rbDeployment";
			this.rbDeployment.Size = new Size(14, 13);
			this.rbDeployment.TabIndex = 15;
			this.rbDeployment.UseVisualStyleBackColor = true;
			// 
			// rbRealization
			// 
			this.rbRealization.AutoSize = true;
			this.rbRealization.Checked = true;
			this.rbRealization.FlatAppearance.BorderColor = Color.Red;
			this.rbRealization.FlatAppearance.BorderSize = 2;
			this.rbRealization.FlatAppearance.CheckedBackColor = Color.Crimson;
			this.rbRealization.Font = new Font("Segoe UI", 19.8F);
			this.rbRealization.ForeColor = Color.Red;
			this.rbRealization.Location = new Point(206, 423);
			this.rbRealization.Margin = new Padding(4);
			this.rbRealization.Name = "rbRealization";
			this.rbRealization.Size = new Size(14, 13);
			this.rbRealization.TabIndex = 14;
			this.rbRealization.TabStop = true;
			this.rbRealization.UseVisualStyleBackColor = true;
			// 
			// rbOutline
			// 
			this.rbOutline.AutoSize = true;
			this.rbOutline.FlatAppearance.BorderColor = Color.Red;
			this.rbOutline.FlatAppearance.BorderSize = 2;
			this.rbOutline.FlatAppearance.CheckedBackColor = Color.Gray;
			this.rbOutline.Font = new Font("Segoe UI", 19.8F);
			this.rbOutline.ForeColor = Color.Red;
			this.rbOutline.Location = new Point(205, 328);
			this.rbOutline.Margin = new Padding(4);
			this.rbOutline.Name = "rbOutline";
			this.rbOutline.Size = new Size(14, 13);
			this.rbOutline.TabIndex = 13;
			this.rbOutline.UseVisualStyleBackColor = true;
			// 
			// btEndpoint
			// 
			this.btEndpoint.AccessibleDescription = "";
			this.btEndpoint.BackColor = Color.FromArgb(20, 140, 255);
			this.btEndpoint.FlatAppearance.BorderSize = 0;
			this.btEndpoint.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 255, 128);
			this.btEndpoint.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 128, 0);
			this.btEndpoint.FlatStyle = FlatStyle.Flat;
			this.btEndpoint.Font = new Font("Segoe UI", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btEndpoint.ForeColor = Color.White;
			this.btEndpoint.Location = new Point(262, 616);
			this.btEndpoint.Margin = new Padding(2, 0, 2, 0);
			this.btEndpoint.Name = "btEndpoint";
			this.btEndpoint.Size = new Size(175, 44);
			this.btEndpoint.TabIndex = 12;
			this.btEndpoint.Text = "Endpoint";
			this.btEndpoint.UseVisualStyleBackColor = false;
			this.btEndpoint.Click += new EventHandler(this.bt_Click);
			// 
			// btConsumersEp
			// 
			this.btConsumersEp.AccessibleDescription = "";
			this.btConsumersEp.BackColor = Color.DimGray;
			this.btConsumersEp.FlatAppearance.BorderSize = 0;
			this.btConsumersEp.FlatAppearance.MouseOverBackColor = Color.Red;
			this.btConsumersEp.FlatStyle = FlatStyle.Flat;
			this.btConsumersEp.Font = new Font("Segoe UI", 17F, FontStyle.Italic, GraphicsUnit.Pixel);
			this.btConsumersEp.ForeColor = Color.White;
			this.btConsumersEp.Location = new Point(472, 638);
			this.btConsumersEp.Margin = new Padding(2, 0, 2, 0);
			this.btConsumersEp.Name = "btConsumersEp";
			this.btConsumersEp.Size = new Size(131, 44);
			this.btConsumersEp.TabIndex = 11;
			this.btConsumersEp.Text = "CONSUMER";
			this.btConsumersEp.UseVisualStyleBackColor = false;
			this.btConsumersEp.Click += new EventHandler(this.bt_Click);
			// 
			// btConsumersVer
			// 
			this.btConsumersVer.AccessibleDescription = "";
			this.btConsumersVer.BackColor = Color.DimGray;
			this.btConsumersVer.FlatAppearance.BorderSize = 0;
			this.btConsumersVer.FlatAppearance.MouseOverBackColor = Color.Red;
			this.btConsumersVer.FlatStyle = FlatStyle.Flat;
			this.btConsumersVer.Font = new Font("Segoe UI", 17F, FontStyle.Italic, GraphicsUnit.Pixel);
			this.btConsumersVer.ForeColor = Color.White;
			this.btConsumersVer.Location = new Point(472, 454);
			this.btConsumersVer.Margin = new Padding(2, 0, 2, 0);
			this.btConsumersVer.Name = "btConsumersVer";
			this.btConsumersVer.Size = new Size(131, 44);
			this.btConsumersVer.TabIndex = 9;
			this.btConsumersVer.Text = "CONSUMER";
			this.btConsumersVer.UseVisualStyleBackColor = false;
			this.btConsumersVer.Click += new EventHandler(this.bt_Click);
			// 
			// btConsumersSrv
			// 
			this.btConsumersSrv.AccessibleDescription = "";
			this.btConsumersSrv.AutoEllipsis = true;
			this.btConsumersSrv.BackColor = Color.LightGray;
			this.btConsumersSrv.FlatAppearance.BorderSize = 0;
			this.btConsumersSrv.FlatAppearance.MouseOverBackColor = Color.Red;
			this.btConsumersSrv.FlatStyle = FlatStyle.Flat;
			this.btConsumersSrv.Font = new Font("Segoe UI", 17F, FontStyle.Italic, GraphicsUnit.Pixel);
			this.btConsumersSrv.ForeColor = Color.White;
			this.btConsumersSrv.Location = new Point(473, 360);
			this.btConsumersSrv.Margin = new Padding(2, 0, 2, 0);
			this.btConsumersSrv.Name = "btConsumersSrv";
			this.btConsumersSrv.Size = new Size(131, 44);
			this.btConsumersSrv.TabIndex = 8;
			this.btConsumersSrv.Text = "CONSUMER";
			this.btConsumersSrv.UseVisualStyleBackColor = false;
			this.btConsumersSrv.Click += new EventHandler(this.bt_Click);
			// 
			// btService
			// 
			this.btService.AccessibleDescription = "";
			this.btService.BackColor = Color.FromArgb(140, 200, 255);
			this.btService.FlatAppearance.BorderSize = 0;
			this.btService.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 255, 128);
			this.btService.FlatStyle = FlatStyle.Flat;
			this.btService.Font = new Font("Segoe UI", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btService.ForeColor = Color.White;
			this.btService.Location = new Point(261, 334);
			this.btService.Margin = new Padding(2, 0, 2, 0);
			this.btService.Name = "btService";
			this.btService.Size = new Size(175, 44);
			this.btService.TabIndex = 7;
			this.btService.Text = "API";
			this.btService.UseVisualStyleBackColor = false;
			this.btService.Click += new EventHandler(this.bt_Click);
			// 
			// btSrvVersion
			// 
			this.btSrvVersion.AccessibleDescription = "";
			this.btSrvVersion.BackColor = Color.FromArgb(20, 140, 255);
			this.btSrvVersion.FlatAppearance.BorderSize = 0;
			this.btSrvVersion.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 255, 128);
			this.btSrvVersion.FlatStyle = FlatStyle.Flat;
			this.btSrvVersion.Font = new Font("Segoe UI", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btSrvVersion.ForeColor = Color.White;
			this.btSrvVersion.Location = new Point(261, 431);
			this.btSrvVersion.Margin = new Padding(2, 0, 2, 0);
			this.btSrvVersion.Name = "btSrvVersion";
			this.btSrvVersion.Size = new Size(175, 44);
			this.btSrvVersion.TabIndex = 6;
			this.btSrvVersion.Text = "API Version";
			this.btSrvVersion.UseVisualStyleBackColor = false;
			this.btSrvVersion.Click += new EventHandler(this.bt_Click);
			// 
			// btDeployedSrv
			// 
			this.btDeployedSrv.AccessibleDescription = "";
			this.btDeployedSrv.BackColor = Color.FromArgb(20, 140, 255);
			this.btDeployedSrv.FlatAppearance.BorderSize = 0;
			this.btDeployedSrv.FlatAppearance.CheckedBackColor = Color.FromArgb(255, 255, 128);
			this.btDeployedSrv.FlatStyle = FlatStyle.Flat;
			this.btDeployedSrv.Font = new Font("Segoe UI", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btDeployedSrv.ForeColor = Color.White;
			this.btDeployedSrv.Location = new Point(262, 528);
			this.btDeployedSrv.Margin = new Padding(2, 0, 2, 0);
			this.btDeployedSrv.Name = "btDeployedSrv";
			this.btDeployedSrv.Size = new Size(175, 44);
			this.btDeployedSrv.TabIndex = 5;
			this.btDeployedSrv.Text = "Deployed API";
			this.btDeployedSrv.UseVisualStyleBackColor = false;
			this.btDeployedSrv.Click += new EventHandler(this.bt_Click);
			// 
			// btDeployedAppl
			// 
			this.btDeployedAppl.AccessibleDescription = "";
			this.btDeployedAppl.BackColor = Color.FromArgb(233, 63, 46);
			this.btDeployedAppl.FlatAppearance.BorderColor = Color.White;
			this.btDeployedAppl.FlatAppearance.BorderSize = 0;
			this.btDeployedAppl.FlatStyle = FlatStyle.Flat;
			this.btDeployedAppl.Font = new Font("Segoe UI", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btDeployedAppl.ForeColor = Color.White;
			this.btDeployedAppl.Location = new Point(14, 505);
			this.btDeployedAppl.Margin = new Padding(0);
			this.btDeployedAppl.Name = "btDeployedAppl";
			this.btDeployedAppl.Size = new Size(175, 44);
			this.btDeployedAppl.TabIndex = 4;
			this.btDeployedAppl.Text = "Deployed Appl.";
			this.btDeployedAppl.UseVisualStyleBackColor = false;
			this.btDeployedAppl.Click += new EventHandler(this.bt_Click);
			// 
			// btApplVersion
			// 
			this.btApplVersion.AccessibleDescription = "Application Version";
			this.btApplVersion.BackColor = Color.FromArgb(233, 63, 46);
			this.btApplVersion.FlatAppearance.BorderSize = 0;
			this.btApplVersion.FlatStyle = FlatStyle.Flat;
			this.btApplVersion.Font = new Font("Segoe UI", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btApplVersion.ForeColor = Color.White;
			this.btApplVersion.Location = new Point(14, 410);
			this.btApplVersion.Margin = new Padding(0);
			this.btApplVersion.Name = "btApplVersion";
			this.btApplVersion.Size = new Size(175, 44);
			this.btApplVersion.TabIndex = 3;
			this.btApplVersion.Text = "Application Version";
			this.btApplVersion.UseVisualStyleBackColor = false;
			this.btApplVersion.Click += new EventHandler(this.bt_Click);
			// 
			// btApplication
			// 
			this.btApplication.BackColor = Color.FromArgb(233, 63, 46);
			this.btApplication.FlatAppearance.BorderSize = 0;
			this.btApplication.FlatStyle = FlatStyle.Flat;
			this.btApplication.Font = new Font("Segoe UI", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btApplication.ForeColor = Color.White;
			this.btApplication.Location = new Point(14, 312);
			this.btApplication.Margin = new Padding(0);
			this.btApplication.Name = "btApplication";
			this.btApplication.Size = new Size(175, 44);
			this.btApplication.TabIndex = 2;
			this.btApplication.Text = "Application";
			this.btApplication.UseVisualStyleBackColor = false;
			this.btApplication.Click += new EventHandler(this.bt_Click);
			// 
			// btBusinessUnit
			// 
			this.btBusinessUnit.BackColor = Color.White;
			this.btBusinessUnit.FlatAppearance.BorderColor = Color.Silver;
			this.btBusinessUnit.FlatStyle = FlatStyle.Flat;
			this.btBusinessUnit.Font = new Font("Segoe UI", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btBusinessUnit.ForeColor = Color.Black;
			this.btBusinessUnit.Location = new Point(14, 159);
			this.btBusinessUnit.Margin = new Padding(0);
			this.btBusinessUnit.Name = "btBusinessUnit";
			this.btBusinessUnit.Size = new Size(175, 44);
			this.btBusinessUnit.TabIndex = 1;
			this.btBusinessUnit.Text = "Business Unit";
			this.btBusinessUnit.UseVisualStyleBackColor = false;
			// 
			// btOrganization
			// 
			this.btOrganization.BackColor = Color.White;
			this.btOrganization.FlatAppearance.BorderColor = Color.Silver;
			this.btOrganization.FlatStyle = FlatStyle.Flat;
			this.btOrganization.Font = new Font("Segoe UI", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btOrganization.ForeColor = Color.Black;
			this.btOrganization.Location = new Point(14, 96);
			this.btOrganization.Margin = new Padding(0);
			this.btOrganization.Name = "btOrganization";
			this.btOrganization.Size = new Size(175, 44);
			this.btOrganization.TabIndex = 0;
			this.btOrganization.Text = "Organization";
			this.btOrganization.UseVisualStyleBackColor = false;
			// 
			// docBrowser
			// 
			this.docBrowser.AllowExternalDrop = true;
			this.docBrowser.CreationProperties = null;
			this.docBrowser.DefaultBackgroundColor = Color.White;
			this.docBrowser.Dock = DockStyle.Fill;
			this.docBrowser.Location = new Point(0, 0);
			this.docBrowser.Name = "docBrowser";
			this.docBrowser.Size = new Size(93, 838);
			this.docBrowser.TabIndex = 0;
			this.docBrowser.ZoomFactor = 1D;
			// 
			// FormAssetSelectDlg
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(717, 838);
			this.Controls.Add(this.splitContainer1);
			this.Font = new Font("Segoe UI", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Margin = new Padding(4);
			this.Name = "FormAssetSelectDlg";
			this.Text = "Select options for the Tree View";
			this.Activated += new EventHandler(this.FormAssetSelectDlg_Activated);
			this.FormClosing += new FormClosingEventHandler(this.FormAssetSelectDlg_FormClosing);
			this.Load += new EventHandler(this.FormAssetSelectDlg_Load);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((ISupportInitialize)(this.docBrowser)).EndInit();
			this.ResumeLayout(false);
		}

		private Button buttonOK;
		private CheckBox checkConsumersAsComp;
		private Button btComposite;
		private CheckBox checkHideExtBUs;
		private CheckBox checkHideExtApps;
		private GroupBox groupBox2;
		private RadioButton radioAsHost;
		private RadioButton radioAsAddr;
		private GroupBox groupBox1;
		private CheckBox chkDomain4;
		private CheckBox chkDomain3;
		private CheckBox chkDomain2;
		private CheckBox chkDomain1;
		private Button buttonCancel;
		private RadioButton rbDeployment;
		private RadioButton rbRealization;
		private RadioButton rbOutline;
		private Button btEndpoint;
		private Button btConsumersEp;
		private Button btConsumersVer;
		private Button btConsumersSrv;
		private Button btService;
		private Button btSrvVersion;
		private Button btDeployedSrv;
		private Button btDeployedAppl;
		private Button btApplVersion;
		private Button btApplication;
		private Button btBusinessUnit;
		private Button btOrganization;
		private CheckBox checkShowAppsCond;
		private SplitContainer splitContainer1;
		private Panel panel1;
		private Panel panel2;
		private Panel panel3;
		private ToolStrip toolStrip1;
		/// <summary>
		/// Holds AssetTreeDisplayChoice objects only; the handlers cast SelectedItem to that type.
		/// </summary>
		private ToolStripComboBox comboViewType;
		private ToolStripButton buttonRename;
		private ToolStripButton buttonSave;
		private ToolStripButton buttonSaveAs;
		private ToolStripButton buttonDelete;
		private ToolStripButton buttonDeleteAll;
		private ToolStripButton buttonDoc;
		private CheckBox checkSave;
		private CheckBox checkHideGenerics;
		/// <summary>
		/// Documentation pane in Panel2, set up by FsB.SetBrowserEnvironment at Load and
		/// Doc.SET_OUTPUT at first activation.
		/// </summary>
		private WebView2 docBrowser;
	}
}
