/*
 * Loads the last-used connector display choice into the controls on Load and lets the operator
 * edit them. On Done it copies every control into a fresh choice, checks it with IsCoherent and,
 * only if it passes, stores it as last used and sets DialogResult to OK. The CheckedChanged
 * handlers enable or disable the controls that depend on other options. The mouse handlers pass
 * through to the floating-form base so the dialog can be dragged by its panels and title.
 */
using SoaScapeLib;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SoaGui
{
  public partial class FormConnectorSelectDlg : FormFloatingControl
  {
    /// <summary>
    /// The choice being built. collectUserInput overwrites all of its fields on each Done click, so
    /// a rejected attempt leaves nothing stale behind.
    /// </summary>
    private ConnectorDisplayChoice m_editedCopy = new();

    #region Construction
    public FormConnectorSelectDlg()
    {
      InitializeComponent();
    }
    void collectUserInput()
    {
      m_editedCopy.ShowCompositeConsumers = checkConsumersAsComp.Checked;
      m_editedCopy.ShowCompositeOrApps    = radioCompositesOrApps.Checked;
      m_editedCopy.ShowCompositesOnly     = radioCompositeOnly.Checked;
      m_editedCopy.ShowOnlyCompositeContainers = radioCompositesHierarchyOnly.Checked;
      m_editedCopy.HideGenericElts        = checkHideGenerics.Checked;
      m_editedCopy.HideExtBusinessUnits   = checkHideExtBUs.Checked;
      m_editedCopy.HideExtApps            = checkHideExtApps.Checked;
      // EntitiesToShow is rebuilt from three checkboxes. For example, composites off with both
      // interconnection kinds on gives [ServiceEntity, ConnectorEntity], and all three off gives
      // an empty list.
      List<Type> types                    = new();
      if (checkIncludeComposites.Checked) types.Add(typeof(CompositeApplEntity));
      if (checkShowApis.Checked)          types.Add(typeof(ServiceEntity));
      if (checkShowNonAPI.Checked)        types.Add(typeof(ConnectorEntity));
      m_editedCopy.EntitiesToShow         = types;
      // The checkbox is worded negatively, so its value is inverted.
      m_editedCopy.ShowUnconnected = !checkNoShowComp.Checked;
      m_editedCopy.ShowMediatedEndpoints = checkShowEndpoints.Checked;
      m_editedCopy.ShowConsumedAsLinks = radioConsumingRel.Checked;
  }
    void collectEntitiesChoice ()
    {

    }

    /// <summary>
    /// may result in that the data is not saved.
		/// If some formal semantic validation fails: no change. The Entity is not saved.
		/// It remains in the editedCopy. The operator may repair and then save.
		/// </summary>
    private bool saveUserInputOnEvent()
    {
      collectUserInput();
      string result;
      // On failure the warning text comes from IsCoherent and nothing is stored.
      if (!m_editedCopy.IsCoherent(out result))
      {
        FsB.INFORM_WARNING(result);
        return false;
      }
      return true;
    }
    private void buttonOK_Click(object sender, System.EventArgs e)
    {
      // Returning here keeps the dialog open with the operator's edits, so they can be corrected
      // and Done pressed again.
      if (!saveUserInputOnEvent()) return;
      ConnectorDisplayChoice.SetLastUsed(m_editedCopy);
      DialogResult = DialogResult.OK;
    }
    #endregion

    #region FormSliding
    private void FormTextInput_MouseDown(object sender, MouseEventArgs e)
    {
      FormFloatingControl_MouseDown(sender, e);
    }
    private void FormTextInput_MouseMove(object sender, MouseEventArgs e)
    {
      FormFloatingControl_MouseMove(sender, e);
    }
    private void FormTextInput_MouseUp(object sender, MouseEventArgs e)
    {
      FormFloatingControl_MouseUp(sender, e);
    }

    #endregion

    private void checkIncludeComposites_CheckedChanged(object sender, EventArgs e)
    {
      var wantsComposites = checkIncludeComposites.Checked;
      // The composites-only radio stays disabled whatever the checkbox says, while the other two
      // radios follow it.
      radioCompositeOnly.Enabled = false;
      radioCompositesHierarchyOnly.Enabled = wantsComposites;
      radioCompositesOrApps.Enabled = wantsComposites;
    }

    private void FormConnectorSelectDlg_Load (object sender, EventArgs e)
    {
      // The Checked assignments below fire the CheckedChanged handlers only when a value differs
      // from the designer default. The dependent controls' Enabled states are updated only in that
      // case.
      collectDataFromChoice ();
    }

    private void collectDataFromChoice()
    {
      // The controls are read from LastUsed, and the edits then go into a new choice that
      // collectUserInput fills in full, so a rejected edit leaves LastUsed as it was.
      m_editedCopy = ConnectorDisplayChoice.LastUsed;
      checkConsumersAsComp.Checked = m_editedCopy.ShowCompositeConsumers;
      radioCompositesOrApps.Checked       = m_editedCopy.ShowCompositeOrApps;
      radioCompositeOnly.Checked         = m_editedCopy.ShowCompositesOnly;
      radioCompositesHierarchyOnly.Checked = m_editedCopy.ShowOnlyCompositeContainers;
      checkHideGenerics.Checked   = m_editedCopy.HideGenericElts;
      checkHideExtBUs.Checked              = m_editedCopy.HideExtBusinessUnits;
      checkHideExtApps.Checked            = m_editedCopy.HideExtApps;
      checkIncludeComposites.Checked  = m_editedCopy.ShowingComposites;
      checkShowApis.Checked      = m_editedCopy.ShowingApiInterconnections;
      checkShowNonAPI.Checked       = m_editedCopy.ShowingDataInterconnections;
      // The checkbox and the radio pair below store inverted or paired forms of single boolean
      // settings.
      checkNoShowComp.Checked = !m_editedCopy.ShowUnconnected;
      checkShowEndpoints.Checked = m_editedCopy.ShowMediatedEndpoints;
      radioConsumedSrv.Checked = !m_editedCopy.ShowConsumedAsLinks;
      radioConsumingRel.Checked = m_editedCopy.ShowConsumedAsLinks;
      m_editedCopy = new();
    }

    private void checkShowApis_CheckedChanged(object sender, EventArgs e)
    {
      var showApis = checkShowApis.Checked;
      var showNonAPIs = checkShowNonAPI.Checked;
      checkShowEndpoints.Enabled = showApis;
      // The checkbox is enabled only when at least one interconnection kind is off. For example,
      // APIs on and non-API on disables it, and APIs off enables it.
      checkNoShowComp.Enabled = !showApis || !showNonAPIs;
    }

    private void checkShowNonAPI_CheckedChanged(object sender, EventArgs e)
    {
      var showApis = checkShowApis.Checked;
      var showNonAPIs = checkShowNonAPI.Checked;
      // This applies the same rule as the API handler, but this handler leaves the endpoints
      // checkbox alone because that checkbox depends only on APIs.
      checkNoShowComp.Enabled = !showApis || !showNonAPIs;
    }
  }
}
