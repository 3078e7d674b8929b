/*
 * Drives the export-representation tab and the ArchiMate XML import steps of the form. A
 * representation chosen in comboModelExp is shown by three methods. redisplayRepresentationElt
 * picks the panel, redisplayOtherExpChoices sets the check boxes and combos, and
 * redisplayExportImage layers overlay and marker pictures over a base image. All three read the
 * shared m_exSettingsCurrent, which handlers write before redrawing. m_exSettingsDef and
 * m_exSettingsLast hold saved settings, and toolbar buttons replace the current settings with a
 * Spawn() of one of them. Importing runs in phases counted by m_phase: importFile loads the file
 * and adopts any definition it carries, then loadAndMerge_Click processes the model, and each
 * success advances the phase.
 */
namespace SoaGui
{
	using ArchiMateExchange;
	using SDEF;
	using SoaScapeLib;

	public partial class FormArchi2 : FormRoot
	{
		/// <summary>
		/// Shows the base image named by rep.Mnemonic for the current settings, then one of three
		/// branches (API, connector, anything else) sets the visibility and fixed pixel positions
		/// of the extra pictures. Each branch reads inclusion flags from m_exSettingsCurrent, so
		/// callers must update the settings before calling.
		/// </summary>
		private void redisplayExportImage(ArchiRepresentation rep)
		{
			// Paired with ResumeLayout at the end, so the many visibility and location changes
			// below trigger a single layout pass.
			this.SuspendLayout();

			ShowImage(this.pictureExport, rep.Mnemonic(m_exSettingsCurrent));

			if (rep.IsApiType())
			{
				this.pictureXowns.Visible = false;
				this.pictureConnOverlay.Visible = false;


				// Without endpoints, showNonEpLayeredPics hides the infra, intermediary and
				// product pictures itself, so only the API overlay can appear.
				if (((ArchiRepAPI)rep).EndpointsIncluded == false)
				{
					showNonEpLayeredPics((ArchiRepAPI)rep);
				}
				else
				{
					showEpLayeredPics((ArchiRepAPI)rep);
					// RepEPnone hides pictureProd whatever IntermediariesIncluded says; otherwise
					// it follows that flag. Example: RepEPserver with intermediaries included
					// shows pictureProd at (494,164).
					if (m_exSettingsCurrent.IntermediaryRepresentation == ArchiEltType.RepEPnone)
					{
						this.pictureProd.Visible = false;
					}
					else
					{
						this.pictureProd.Visible = m_exSettingsCurrent.IntermediariesIncluded;
						this.pictureProd.Location = new Point(494, 164);
					}
					// The infra and intermediary markers are the inverse of their inclusion flags:
					// each is shown only when that kind of element is left out of the export.
					if (m_exSettingsCurrent.InfraIncluded == true)
					{
						this.pictureXinfra.Visible = false;
					}
					else
					{
						this.pictureXinfra.Visible = true;
						this.pictureXinfra.Location = new Point(380, 320);
					}

					if (m_exSettingsCurrent.IntermediariesIncluded == true)
					{
						this.pictureXintermediary.Visible = false;
					}
					else
					{
						this.pictureXintermediary.Visible = true;
						this.pictureXintermediary.Location = new Point(380, 76);
					}
				}
			}
			else if (rep.IsConnectorType())
			{
				// Every non-API representation that passes IsConnectorType is handled here as an
				// ArchiRepConnector.
				ArchiRepConnector repConn = rep as ArchiRepConnector;
				this.showConnectorLayeredPics(repConn);
				this.pictureApiOverlay.Visible = false;
				this.pictureXowns.Visible = false;
				if (m_exSettingsCurrent.IntermediaryRepresentation == ArchiEltType.RepEPnone)
				{
					this.pictureProd.Visible = false;
				}
				else
				{
					this.pictureProd.Visible = m_exSettingsCurrent.IntermediariesIncluded;
					// IP and VPN connectors use a layout shifted left: pictureProd sits at x=404
					// instead of 496, and the infra and intermediary markers at x=294 instead of
					// 380.
					if ((repConn.ConnectorType == ConnType.IP) || (repConn.ConnectorType == ConnType.VPN))
					{
						this.pictureProd.Location = new Point(404, 202);
					}
					else
					{
						this.pictureProd.Location = new Point(496, 202);
					}
				}

				if (m_exSettingsCurrent.InfraIncluded  == true)
				{
					this.pictureXinfra.Visible = false;
				}
				else
				{
					this.pictureXinfra.Visible = true;
					if ((repConn.ConnectorType == ConnType.IP) || (repConn.ConnectorType == ConnType.VPN))
					{
						this.pictureXinfra.Location = new Point(294, 300);
					}
					else
					{
						this.pictureXinfra.Location = new Point(380, 300);
					}
				}

				if (m_exSettingsCurrent.IntermediariesIncluded == true)
				{
					this.pictureXintermediary.Visible = false;
				}
				else
				{
					this.pictureXintermediary.Visible = true;
					if ((repConn.ConnectorType == ConnType.IP) || (repConn.ConnectorType == ConnType.VPN))
					{
						this.pictureXintermediary.Location = new Point(294, 124);
					}
					else
					{
						this.pictureXintermediary.Location = new Point(380, 124);
					}
				}
			}
			else
			{
				// Component (default) branch: both overlays, the product picture and the
				// intermediary marker are hidden; only the ownership and infra markers can appear.
				this.pictureApiOverlay.Visible = false;
				this.pictureConnOverlay.Visible = false;
				this.pictureProd.Visible = false;
				this.pictureXintermediary.Visible = false;
				// Reads ownership from the settings' ApplRep, not from rep;
				// checkOwnership_CheckedChanged writes that value before it calls this method.
				if (m_exSettingsCurrent.ApplRep.OwnershipIncluded == false)
				{
					this.pictureXowns.Location = new Point(184, 4);
					this.pictureXowns.Visible = true;
				}
				else
				{
					this.pictureXowns.Visible = false;
				}

				if (m_exSettingsCurrent.InfraIncluded == true)
				{
					this.pictureXinfra.Visible = false;
				}
				else
				{
					this.pictureXinfra.Visible = true;
					this.pictureXinfra.Location = new Point(180, 274);
				}
			}

			this.ResumeLayout();
		}

		/// <summary>
		/// Chooses the overlay image from both the connector type and the app-to-app relation. Any
		/// relation other than None and FlowRelation yields the trigger image.
		/// </summary>
		private void showConnectorLayeredPics(ArchiRepConnector rep)
		{
			if (rep.AddonRelationA2A == ArchiEltType.None)
			{
				pictureConnOverlay.Visible = false;
			}
			else
			{
				string name;
				if ((rep.ConnectorType == ConnType.IP) || (rep.ConnectorType == ConnType.VPN))
				{
					// Example: a VPN connector with FlowRelation gets "QT_flow" at (92,30), while
					// a non-IP connector with a triggering relation gets "Data_trigger" at (0,32).
					name = (rep.AddonRelationA2A == ArchiEltType.FlowRelation) ? "QT_flow" : "QT_trigger";
					pictureConnOverlay.Location = new Point(92, 30);
				}
				else
				{
					name = (rep.AddonRelationA2A == ArchiEltType.FlowRelation) ? "Data_flow" : "Data_trigger";
					pictureConnOverlay.Location = new Point(0, 32);
				}
				ShowImage(this.pictureConnOverlay, name);
			}
		}

		/// <summary>
		/// Used when endpoints are excluded: the three endpoint-related pictures are hidden first.
		/// The overlay then gets "A2A_serving0" for ServingRelation and "A2A_triggering0" for any
		/// other relation.
		/// </summary>
		private void showNonEpLayeredPics(ArchiRepAPI rep)
		{
			this.pictureXinfra.Visible = false;
			this.pictureXintermediary.Visible = false;
			this.pictureProd.Visible = false;
			if (rep.AddonRelationA2A == ArchiEltType.None)
			{
				this.pictureApiOverlay.Visible = false;
			}
			else
			{
				this.pictureApiOverlay.Location = new Point(190, 95);
				string name = (rep.AddonRelationA2A == ArchiEltType.ServingRelation) ? "A2A_serving0" : "A2A_triggering0";
				ShowImage(this.pictureApiOverlay, name);
			}
		}

		/// <summary>
		/// Builds up to two image names, one for the API-to-consumer relation and one for the
		/// app-to-app relation. ShowImage receives both, and either may be null. The overlay is
		/// hidden only when both relations are None.
		/// </summary>
		private void showEpLayeredPics(ArchiRepAPI rep)
		{
			string name1 = null;
			if (rep.ApiConsumingRel != ArchiEltType.None)
			{
				name1 = (rep.ApiConsumingRel == ArchiEltType.ServingRelation) ? "S2A_serving" : "S2A_triggering";
			}

			string name2 = null;
			if (rep.AddonRelationA2A != ArchiEltType.None)
			{
				name2 = (rep.AddonRelationA2A == ArchiEltType.ServingRelation) ? "A2A_serving" : "A2A_triggering";
			}

			if (name1 == null && name2 == null)
			{
				this.pictureApiOverlay.Visible = false;
			}
			else
			{
				this.pictureApiOverlay.Location = new Point(0, 8);
				ShowImage(this.pictureApiOverlay, name1, name2);
			}
		}

		/// <summary>
		/// Shows exactly one of the three panels (API, connector, application) to match the kind of
		/// rep.
		/// </summary>
		private void redisplayRepresentationElt(ArchiRepresentation rep)
		{
			if (rep.IsApiType())
			{
				this.panelAppl.Visible = false;
				this.panelConnector.Visible = false;
				this.panelAPI.Visible = true;
				ArchiRepAPI apiRep = rep as ArchiRepAPI;
				this.redisplayApiRepresentation(apiRep, true);
				// Both API sub-panels are redisplayed, with endpoints second, so it can follow
				// whatever the API pass set.
				this.redisplayEpRepresentation(apiRep, true);
			}
			else if (rep.IsConnectorType())
			{
				// The returned type is written back into rep, so a stored type missing from the
				// current choices is replaced by the first choice shown in the combo.
				rep.RepresentationType = setRepresentationCombo(this.comboRepConnector, rep.ConnectorElementChoice(), rep.RepresentationType);
				this.panelAppl.Visible = false;
				this.panelConnector.Visible = true;
				this.panelAPI.Visible = false;
			}
			else
			{
				// Base class is NOT API so will not have the API export to switch on/off
				this.panelAppl.Visible = true;
				this.panelConnector.Visible = false;
				this.panelAPI.Visible = false;
			}
		}
		/// <summary>
		/// Refills the combo and returns the type actually selected. With one choice, the combo is
		/// locked on it. Otherwise it selects the item matching selectedChoice, or index 0 if there
		/// is none. Example: choices [A,B] with selectedChoice C returns A. choices must hold at
		/// least one item, since index 0 is read in both fallbacks.
		/// </summary>
		private ArchiEltType setRepresentationCombo(ComboBox combo, List<ArchiElt> choices, ArchiEltType selectedChoice)
		{
			combo.Items.Clear();
			combo.Items.AddRange(choices.ToArray());
			ArchiEltType choice;

			if (combo.Items.Count == 1)
			{
				combo.Enabled = false;
				combo.SelectedIndex = 0;
				choice = (combo.Items[0] as ArchiElt)!.Type;
			}
			else
			{
				combo.Enabled = true;
				ArchiElt toFind = choices.Find(e => e.Type == selectedChoice);
				if (toFind == null)
				{
					choice = (combo.Items[0] as ArchiElt).Type;
					combo.SelectedIndex = 0;
				}
				else
				{
					choice = toFind.Type;
					combo.SelectedItem = toFind;
				}
			}
			return choice;

		}

		/// <summary>
		/// Mirrors the representation's relation settings into the export controls. The API branch
		/// can also change repAPI by storing a default consumer relation.
		/// </summary>
		private void redisplayOtherExpChoices(ArchiRepresentation rep)
		{
			if (rep.IsApiType())
			{
				ArchiRepAPI repAPI = rep as ArchiRepAPI;

				if (repAPI.AddonRelationA2A == ArchiEltType.None)
				{
					this.checkApp2AppApi.Checked = false;
					this.comboApp2AppApiRel.Visible = false;
				}
				else
				{
					this.checkApp2AppApi.Checked = true;
					this.checkApp2AppApi.Visible = true;
					this.comboApp2AppApiRel.Visible = true;
					ArchiRel app2AppTarget = ArchiRepAPI.App2AppRelChoice().Find(r => r.Type == repAPI.AddonRelationA2A);
					if (app2AppTarget != null)
					{
						this.comboApp2AppApiRel.SelectedItem = app2AppTarget;
					}
				}

				this.checkEndpoints.Checked = repAPI.EndpointsIncluded;
				this.panelEndpoints.Visible = this.checkEndpoints.Checked;
				if (repAPI.EndpointsIncluded)
				{
					// With endpoints, the consumer check box reflects whether a consumer relation
					// is set. Without them (else branch), it is forced on and disabled.
					this.checkApi2Consumer.Checked = (repAPI.ApiConsumingRel != ArchiEltType.None);
					this.checkApi2Consumer.Enabled = true;
					this.comboApiConsumerRel.Visible = this.checkApi2Consumer.Checked;
					// For RepEPEindependent, the endpoint consumer relation is fixed to Triggering
					// and cannot be changed.
					if (repAPI.RepTypeEndpoint == ArchiEltType.RepEPEindependent)
					{
						this.comboEpConsumerRel.Enabled = false;
						this.comboEpConsumerRel.SelectedItem = ArchiRepresentation.Triggering;
					}
					else
					{
						this.comboEpConsumerRel.Enabled = true;
						ArchiRel whoCalls = ArchiRepAPI.EndpointConsumerRelChoice().Find(r => r.Type == repAPI.EndpointConsumingRel);
						if (whoCalls != null)
						{
							this.comboEpConsumerRel.SelectedItem = whoCalls;
						}
					}
				}
				else
				{
					this.checkApi2Consumer.Checked = true;
					this.checkApi2Consumer.Enabled = false;
					this.comboApiConsumerRel.Visible = true;
				}
				// If the stored consumer relation is not among ApiConsumerRelChoice (for example
				// None after the forced check above), the first choice is selected and saved into
				// repAPI.
				if (this.checkApi2Consumer.Checked)
				{
					ArchiRel serving = ArchiRepAPI.ApiConsumerRelChoice().Find(r => r.Type == repAPI.ApiConsumingRel);
					if (serving != null)
					{
						this.comboApiConsumerRel.SelectedItem = serving;
					}
					else
					{
						this.comboApiConsumerRel.SelectedIndex = 0;
						repAPI.ApiConsumingRel = ArchiRepAPI.ApiConsumerRelChoice()[0].Type;
					}
				}
				else
				{
					this.comboApiConsumerRel.SelectedItem = ArchiRepresentation.None;
				}
			}
			else if (rep.IsComponentType())
			{
				ArchiRepComponent repAppl = rep as ArchiRepComponent;
				// A rep that reports a component type but is not an ArchiRepComponent leaves the
				// controls untouched.
				if (repAppl == null)
				{
					return;
				}
				this.checkOwnership.Checked = repAppl.OwnershipIncluded;
			}
			else
			{
				// Anything neither API nor component is treated as a connector here.
				ArchiRepConnector repConn = rep as ArchiRepConnector;

				if (repConn.AddonRelationA2A == ArchiEltType.None)
				{
					this.checkApp2AppConn.Checked = false;
					this.comboApp2AppConnRel.Visible = false;
				}
				else
				{
					this.checkApp2AppConn.Checked = true;
					this.comboApp2AppConnRel.Visible = true;
					ArchiRel app2AppTarget = ArchiRepConnector.App2AppRelChoice().Find(r => r.Type == repConn.AddonRelationA2A);
					if (app2AppTarget != null)
					{
						this.comboApp2AppConnRel.SelectedItem = app2AppTarget;
					}
				}
			}
		}

		private void FormArchi_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Column widths
			FsB.SaveFormLayout(this, null);

			// collectSettings copies the control states into m_exSettingsCurrent before the
			// snapshot is taken. The save uses false here, while toolSaveExpDefault_Click passes
			// true for the default.
			this.collectSettings();
			m_exSettingsLast = m_exSettingsCurrent.Spawn();
			FsB.MasterForm.UserSettings.SaveArchiExchange(m_exSettingsLast.ToJSON(), false);
		}

		private void comboRepConnector_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Returns early while m_ignoreEventsOnExportTab is set. The new type is stored before
			// both redisplays so they draw the chosen representation.
			if (m_ignoreEventsOnExportTab) return;
			ArchiRepresentation rep = comboModelExp.SelectedItem as ArchiRepresentation;
			if (rep == null) return;
			ArchiElt chosen = comboRepConnector.SelectedItem as ArchiElt;
			if (chosen == null) return;
			rep.RepresentationType = chosen.Type;
			redisplayOtherExpChoices(rep);
			redisplayExportImage(rep);
			return;
		}

		private void btnModelUp_Click(object sender, EventArgs e)
		{
			// Move selection up - wrapping around
			if (comboModelExp.Items.Count == 0) return;
			// Wraps around: with 3 items, index 0 (or no selection, -1) moves to 2.
			if (comboModelExp.SelectedIndex <= 0)
			{
				comboModelExp.SelectedIndex = comboModelExp.Items.Count - 1;
			}
			else
			{
				comboModelExp.SelectedIndex--;
			}
			return;
		}

		private void btnModelDown_Click(object sender, EventArgs e)
		{
			// Move selection down - wrapping around
			if (comboModelExp.Items.Count == 0) return;
			// Wraps around: with 3 items, index 2 moves to 0; no selection (-1) also becomes 0 via
			// the increment.
			if (comboModelExp.SelectedIndex >= (comboModelExp.Items.Count - 1))
			{
				comboModelExp.SelectedIndex = 0;
			}
			else
			{
				comboModelExp.SelectedIndex++;
			}
			return;
		}

		private void toolExpDefault_Click(object sender, EventArgs e)
		{
			// Edits in the controls are not collected first, so they are replaced by the default
			// settings.
			m_exSettingsCurrent = m_exSettingsDef.Spawn();
			showNewExportDef();
		}

		private void toolLastUsed_Click(object sender, EventArgs e)
		{
			m_exSettingsCurrent = m_exSettingsLast.Spawn();
			showNewExportDef();
		}

		private void toolSaveExpDefault_Click(object sender, EventArgs e)
		{
			// Collects the controls first so the saved default matches what the form shows.
			this.collectSettings();
			m_exSettingsDef = m_exSettingsCurrent.Spawn();
			FsB.MasterForm.UserSettings.SaveArchiExchange(m_exSettingsDef.ToJSON(), true);
		}

		private void checkImpIgnoreDef_CheckedChanged(object sender, EventArgs e)
		{
			// When ignoring archimate defintions we must also be ignoring UUIDs
			if (checkImpIgnoreDef.Checked == true)
			{ 
				checkImpIgnoreUuid.Checked = true;
				checkImpIgnoreUuid.Enabled = false;
				checkImportBus.Visible = true;
				checkImportBus.Enabled = true;
			}
			else
			{
				checkImpIgnoreUuid.Checked = false;
				checkImpIgnoreUuid.Enabled = true;
				checkImportBus.Visible = false;
			}
		}

		private void checkOwnership_CheckedChanged(object sender, EventArgs e)
		{
			// The flag is stored even with no selection. Only component representations are
			// redrawn, since only that branch of redisplayExportImage reads ownership.
			this.m_exSettingsCurrent.ApplRep.OwnershipIncluded = this.checkOwnership.Checked;
			ArchiRepresentation rep = comboModelExp.SelectedItem as ArchiRepresentation;
			if (rep == null)
			{
				return;
			}
			if (rep.IsComponentType())
			{
				this.redisplayExportImage(rep);
			}
		}

		private void checkImpIgnoreUuid_CheckedChanged(object sender, EventArgs e)
		{
			if (checkImpIgnoreUuid.Checked == true)
			{
				checkImportBus.Visible = true;
				checkImportBus.Enabled = true;
			}
			else
			{
				checkImportBus.Checked = false;
				checkImportBus.Visible = false;
			}
		}

		private void toolImportedDef_Click(object sender, EventArgs e)
		{
			// With no imported definition held by ArchiReconciler, there is nothing to adopt, so
			// it beeps and logs instead.
			if (ArchiReconciler.ImportChoices == null)
			{
				FsB.BEEP();
				OutputLog.LOG("No import definition is available", OutputLog.LOG_TYPE.ERROR);
				return;
			}
			m_exSettingsCurrent =ArchiReconciler.ImportChoices.Spawn();
			showNewExportDef();
		}

		private void importArchimateXml_Click(object sender, EventArgs e)
		{
			if (!ensureExportVisible())
			{
				FsB.BEEP();
				return;
			}
			this.splitDashboardCollapsed(false);
			// Resets the phase to 0 before the dialog. importFile advances it to 1 only when the
			// load succeeds, so a cancel or failure leaves phase 0.
			m_phase = 0;
			this.showPhase();
			this.Invalidate();
			importFile();
		}

		private void importFile()
		{
			string fileName = "";
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				DialogResult result = dialog.ShowDialog(this);
				// On cancel, m_fileName and the form state are left as they were.
				if (result != DialogResult.OK)
				{
					return;
				}
				fileName = dialog.FileName;
			}
			this.m_fileName = fileName;
			// The form and import state are reset before loading, so a failed load leaves an empty
			// import rather than the previous file's data.
			this.reinitialize();
			this.initImport();

			if (!ArchiReconciler.LoadXml(m_fileName))
			{
				OutputLog.LOG_NOTIFY("Loading Open Exchange XML file: " + m_fileName + " failed.\r\n\r\n" + "Last error: " + ArchiReconciler.LastError, OutputLog.LOG_TYPE.ERROR, null);
				return;
			}

			// After loading may have export definition
			if (ArchiReconciler.ImportChoices != null)
			{
				// If differences then flag it
				if (!m_exSettingsCurrent.Equals(ArchiReconciler.ImportChoices, out ArchiRepDifference diff))
				{
					OutputLog.LOG("Merge Definitions are updated from the imported definitions. ", OutputLog.LOG_TYPE.ERROR);
				}
				m_exSettingsCurrent = ArchiReconciler.ImportChoices.Spawn();
			}
			else
			{
				m_exSettingsCurrent.Runtime = false;
				m_exSettingsCurrent.ServiceDomain = "";
			}

			this.showNewExportDef();

			this.inputBlock(true);
			this.incrementPhase();
			this.labelImportFile.Text = "Archi XML input: " + m_fileName;
		}

		/// <summary>
		/// Ownership comes from the imported definition only when one exists and neither ignore box
		/// is checked; otherwise it comes from checkImportBus. Example: definition present, ignore
		/// UUIDs checked gives the check-box value and the second path with UUID matching off.
		/// </summary>
		public void loadAndMerge_Click(object sender, EventArgs e)
		{
			bool ignoreDefinitions = this.checkImpIgnoreDef.Checked;
			bool ignoreUUid = this.checkImpIgnoreUuid.Checked;

			bool busUnitOwner;
			if ((ArchiReconciler.ImportChoices != null) && !ignoreDefinitions && !ignoreUUid)
			{
				busUnitOwner = ArchiReconciler.ImportChoices.ApplRep.OwnershipIncluded;
			}
			else
			{
				busUnitOwner = this.checkImportBus.Checked;
			}

			// Paired with CLOSE_LOG in finally, so the log is closed, input unblocked and the form
			// redrawn even when processing throws.
			OutputLog.OPEN_LOG("ArchiMate_XML_Load", null, null);
			bool ok = false;
			try
			{
				// When the file's definition is absent or ignored, a surrogate of the current
				// settings carries the chosen ownership flag into processing.
				if ((ArchiReconciler.ImportChoices == null) || (ignoreDefinitions == true))
				{
					// We're ignoring any definition from the file but need to apply the bus unit assignment of applications - this was chosen
					ArchiRepDef surrogate = m_exSettingsCurrent.SpawnAsSurrogate();
					surrogate.ApplRep.OwnershipIncluded = busUnitOwner;
					Cursor.Current = Cursors.WaitCursor;
					ok = ArchiReconciler.ProcessModelFromXml(m_fileName, surrogate);
				}
				else
				{
					// put up notification
					if (ArchiReconciler.ImportChoices.ApplRep.OwnershipIncluded != busUnitOwner)
					{
						// Answering No reverts to the imported definition's ownership value.
						DialogResult r = FsB.PROMPT("You have chosen " + (busUnitOwner ? "to" : "NOT to") + " use the Business Unit ownership, which differs from the imported definition" + Environment.NewLine + "Are you sure you want to change it?",
							MessageBoxButtons.YesNo);
						if (r == DialogResult.No)
						{
							busUnitOwner = ArchiReconciler.ImportChoices.ApplRep.OwnershipIncluded;
						}
					}
					Cursor.Current = Cursors.WaitCursor;
					ok = ArchiReconciler.ProcessModelFromXml(m_fileName, !ignoreUUid, busUnitOwner);
				}
				Cursor.Current = Cursors.Default;
				if (ok)
				{
					// Success moves to the next phase before the results are logged.
					this.incrementPhase();
					OutputLog.LOG(ArchiReconciler.ImportChoices.Verbose(), OutputLog.LOG_TYPE.ERROR);
					OutputLog.LOG("____", OutputLog.LOG_TYPE.ERROR);
					this.logMergeResults();
				}
				else
				{
					FsB.INFORM("Failed to process:\n\r" + ArchiReconciler.LastError);
					// On failure the form is reinitialized after the user is informed.
					this.reinitialize();
					OutputLog.LOG(ArchiReconciler.LastError, OutputLog.LOG_TYPE.ERROR);
				}
			}
			catch (Exception exc)
			{
				OutputLog.PROCESS_EXCEPTION("Error", exc, false);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				OutputLog.CLOSE_LOG();

				this.inputBlock(false);
				this.redisplayImportChoice(false);
				this.redisplay();
			}
			return;
		}

		private void checkInfra_CheckedChanged(object sender, EventArgs e)
		{
			if (m_ignoreEventsOnExportTab)
			{
				return;
			}
			// With no ArchiRepresentation selected, the check box change is not stored in the
			// settings.
			if (this.comboModelExp.SelectedItem == null)
			{
				return;
			}
			if (!(this.comboModelExp.SelectedItem is ArchiRepresentation))
			{
				return;
			}
			this.m_exSettingsCurrent.InfraIncluded = this.checkInfra.Checked;
			this.redisplayRepresentation();
		}

		private void checkIntermediairs_CheckedChanged(object sender, EventArgs e)
		{
			if (m_ignoreEventsOnExportTab)
			{
				return;
			}

			if (this.comboModelExp.SelectedItem == null)
			{
				return;
			}
			if (!(this.comboModelExp.SelectedItem is ArchiRepresentation))
			{
				return;
			}

			// The control name differs from the handler name (checkIntermediars); this is the box
			// that feeds IntermediariesIncluded.
			this.m_exSettingsCurrent.IntermediariesIncluded = this.checkIntermediars.Checked;
			this.redisplayRepresentation();
		}
		private void radioSysSoftware_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton send = sender as RadioButton;
			if (send == null)
			{
				return;
			}
			// The button being unchecked returns early, so only a button turning on triggers the
			// update.
			if (!send.Checked)
			{
				return;
			}
			this.intermediaryRepChanged();
		}
		private void intermediaryRepChanged()
		{
			this.setIntermediaryRep();
			ArchiRepresentation rep = this.comboModelExp.SelectedItem as ArchiRepresentation;
			if (rep == null)
			{
				return;
			}
			this.redisplayExportImage(rep);
		}
		/// <summary>
		/// Only radioSysSoftware is tested: when it is checked the setting is RepEPserver,
		/// otherwise RepEPnone.
		/// </summary>
		private void setIntermediaryRep()
		{
			if (this.radioSysSoftware.Checked)
			{
				this.m_exSettingsCurrent.IntermediaryRepresentation = ArchiEltType.RepEPserver;
			}
			else
			{
				this.m_exSettingsCurrent.IntermediaryRepresentation = ArchiEltType.RepEPnone;
			}
		}

		private void toolNoDef_CheckedChanged(object sender, EventArgs e)
		{
			if (this.toolNoDef.Checked)
			{
				this.toolNoDef.BackColor = Color.White;
				if (FsB.PROMPT_WARNING("Are you sure you want to exclude the ArchiMate representation definition from the export file?",
					MessageBoxButtons.YesNo) != DialogResult.Yes)
				{
					// Resetting Checked re-enters this handler through the else branch, which
					// restores LightGray and calls NoExport(false).
					this.toolNoDef.Checked = false;
					return;
				}
				OutputLog.LOG_TIME("Omitting ArchiMate representations definition from the exported model requested!", OutputLog.LOG_TYPE.ERROR);
				m_exSettingsCurrent.NoExport(true);
			}
			else
			{
				this.toolNoDef.BackColor = Color.LightGray;
				m_exSettingsCurrent.NoExport(false);
			}
		}

		private void enforceStandardExport()
		{
			// Enforce the standard export of the definition, APIs and connectors
			m_exSettingsCurrent.NoExport(false);
			// Setting Checked raises checkApiConn_CheckedChanged only when the value changes. If
			// the box is already checked, ExportApplicationsOnly is not called from here.
			this.checkApiConn.Checked = true;

		}

		private void checkApiConn_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking the box switches the export to applications only.
			m_exSettingsCurrent.ExportApplicationsOnly(!this.checkApiConn.Checked);
			if (!this.checkApiConn.Checked)
			{
 				OutputLog.LOG_TIME("Exporting Applications only requested!", OutputLog.LOG_TYPE.ERROR);
			}
		}

		private void buttonRefreshR_Click(object sender, EventArgs e)
		{
			this.redisplayRelationshipsGrid();
			return;
		}

		private void buttonRefreshE_Click(object sender, EventArgs e)
		{
			this.redisplayElementsGrid();
			return;
		}
		private void checkRestrictToDomain_CheckedChanged(object sender, EventArgs e)
		{
			// Acts only in outline mode; ServiceDomain becomes the current domain's name, or ""
			// when getCurrentDomain returns null.
			if (this.radioOutline.Checked)
			{
				comboServiceDomains.Enabled = checkRestrictToDomain.Checked;
				m_exSettingsCurrent.ServiceDomain = getCurrentDomain(true)?.Name ?? "";
			}
		}

		private void incrementPhase()
		{
			m_phase++;
			// Phases run 0 to 4 and then wrap: phase 4 incremented becomes 0.
			if (m_phase > 4)
			{
				m_phase = 0;
			}
			this.showPhase();
		}

	}
}
