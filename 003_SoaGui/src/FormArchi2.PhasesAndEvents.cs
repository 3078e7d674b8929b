/*
 * Drives a phased import/export workflow on the form, keyed by the shared field m_phase. showPhase
 * swaps the process-strip background image, places the action, cancel and save buttons in the
 * column for the current phase, and shows the matching hint. The button handlers start importFile
 * or export, or advance through incrementPhase. The export-tab handlers write the user's choice
 * into the representation selected in comboModelExp, then refresh the dependent combos and the
 * preview image. Other handlers open the agent-selection form for subsets, paint drop shadows
 * under controls, and navigate and resize the embedded documentation browser.
 */
using System;
using System.Xml.Linq;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Windows.Forms;
using ArchiMateExchange;
using SoaScapeLib;

namespace SoaGui
{
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    public partial class FormArchi2 : FormRoot
    {
        #region Private Methods

        /// <summary>
        /// Every exit path pairs SuspendLayout with ResumeLayout, including both early returns.
        /// Without that, the form would stay with layout suspended.
        /// </summary>
        private void showPhase()
        {
            SuspendLayout();

            // When the dashboard's top panel is collapsed, there is no phase strip to lay out, so
            // only open hints are closed.
            if (splitDashbord.Panel1Collapsed == true)
            {
                FsB.CloseHintsIfActive(null);
                ResumeLayout();
                return;
            }

            // startX centres a 1400-pixel strip in panelProcess, with columns 326 pixels apart and
            // indicators 49 pixels into each column. For example, a 1600-pixel panel gives startX
            // 100. Panels narrower than 1400 make startX negative.
            int startX = (panelProcess.Width - 1400) / 2;
            int startY = 60;
            int deltaX = 326;

            int decalIndic = 49;

            // display images

            label1Flow.Left = startX + decalIndic - label1Flow.Width / 2;
            // Only the first label is clamped, so its left edge stays at least at 1 when the strip
            // is wider than the panel.
            if (label1Flow.Left <= 0) label1Flow.Left = 1;

            // Label n is centred on startX + (n-1)*326 + 49. With startX 100, label2 is centred at
            // 475 and label4 at 1127.
            label2Flow.Left = startX - label2Flow.Width / 2 + 1 * deltaX + decalIndic;
            label3Flow.Left = startX - label3Flow.Width / 2 + 2 * deltaX + decalIndic;
            label4Flow.Left = startX - label4Flow.Width / 2 + 3 * deltaX + decalIndic;

            // Resource names are derived from the phase number; for example, phase 2 uses
            // processLine2 and Archi_phase2.
            string processLine = "processLine" + m_phase.ToString();
            string resHint = "Archi_phase" + m_phase.ToString();

            if (m_phase == 1)
            {
                // Phase 1 has two hint texts: suffix A when import choices exist and B when they
                // don't. This matches the two checkbox setups chosen further down.
                resHint += ArchiReconciler.ImportChoices != null ? "A" : "B";
            }

            // The hint is anchored to the current splitter positions, so it moves when either
            // splitter is dragged.
            System.Drawing.Point hintLocation = new System.Drawing.Point(splitExport.SplitterDistance - 10, splitDashbord.SplitterDistance + 120);

            // The hint resource is read only when hints are enabled; otherwise the hint text is
            // empty.
            string hintString = FsB.MasterForm.ArchiHints ? (string)Properties.Resources.ResourceManager.GetObject(resHint) : "";

            Image img = (Image)Properties.Resources.ResourceManager.GetObject(processLine);
            // A missing strip image is logged, and the method returns before any control is
            // touched, so the previous phase's controls stay as they were.
            if (img == null)
            {
                OutputLog.LOG("Resource not found " + processLine, OutputLog.LOG_TYPE.ERROR);
                ResumeLayout();
                return;
            }

            // The old background is disposed before it is replaced, so repeated phase changes and
            // resizes don't keep extra bitmaps alive.
            if (panelProcess.BackgroundImage != null)
            {
                panelProcess.BackgroundImage.Dispose();
            }
            panelProcess.BackgroundImage = img;


            // show controls

            switch (m_phase)
            {
                // Phase 0 only offers opening a file; Cancel is hidden because nothing has been
                // started yet.
                case 0:
                    if (FsB.MasterForm.ArchiHints) FsB.DoHints(this, hintString, hintLocation, -1, true);
                    buttonAction.Text = "Open File ...";
                    buttonActionShowPhase(startX, startY);
                    panelAction.Visible = false;
                    buttonCancel.Visible = false; // no CANCEL
                    buttonSubset.Visible = false;
                    buttonSaveXml.Visible = false;
                    buttonSaveCsv.Visible = false;
                    break;
                // Phase 1 replaces the action button with the option panel, placed 380 pixels
                // right of startX and raised 10 pixels.
                case 1:
                    if (FsB.MasterForm.ArchiHints) FsB.DoHints(this, hintString, hintLocation, -1, true);
                    panelAction.Location = new System.Drawing.Point(startX + 380, startY - 10);
                    buttonAction.Visible = false;
                    panelAction.Visible = true;
                    buttonCancel.Visible = true;
                    buttonCancel.Text = "CANCEL";
                    buttonSubset.Visible = false;
                    buttonSaveXml.Visible = false;
                    buttonSaveCsv.Visible = false;

                    // Without import choices, both ignore options are forced on and locked, and
                    // bus import becomes available. With choices, both ignore options are free and
                    // start unchecked, and bus import is disabled. In both cases bus import starts
                    // unchecked.
                    if (ArchiReconciler.ImportChoices == null)
                    {
                        checkImpIgnoreDef.Checked = true;
                        checkImpIgnoreDef.Enabled = false;
                        checkImpIgnoreDef.Text = "No Exchange Definition";
                        checkImpIgnoreUuid.Checked = true;
                        checkImpIgnoreUuid.Enabled = false;

                        checkImportBus.Enabled = true;
                        checkImportBus.Checked = false;
                    }
                    else
                    {
                        checkImpIgnoreDef.Checked = false;
                        checkImpIgnoreDef.Enabled = true;
                        checkImpIgnoreDef.Text = "Ignore Exchange Definition";
                        checkImpIgnoreUuid.Checked = false;
                        checkImpIgnoreUuid.Enabled = true;

                        checkImportBus.Enabled = false;
                        checkImportBus.Checked = false;
                    }
                    break;
                // Phase 2 shows Continue and stacks the subset button 5 pixels below it, sharing
                // its x position.
                case 2:
                    if (FsB.MasterForm.ArchiHints) FsB.DoHints(this, hintString, hintLocation, -1, true);
                    buttonAction.Text = "Continue";
                    buttonActionShowPhase(startX, startY);
                    buttonSubset.Location = new System.Drawing.Point(buttonAction.Location.X, buttonAction.Location.Y + buttonAction.Height + 5);
                    buttonSubset.Visible = true;
                    buttonSaveXml.Visible = false;
                    buttonSaveCsv.Visible = false;
                    break;
                // Phase 3 places the two save buttons at startX + 3*326 + 47, the same x that
                // buttonActionShowPhase would use, stacked 3 pixels apart.
                case 3:
                    if (FsB.MasterForm.ArchiHints) FsB.DoHints(this, hintString, hintLocation, -1, true);
                    buttonSubset.Visible = false;
                    buttonAction.Visible = false;
                    buttonSaveXml.Location = new System.Drawing.Point(startX + m_phase * deltaX + decalIndic - 2, startY);
                    buttonSaveXml.Visible = true;
                    buttonSaveCsv.Location = new System.Drawing.Point(startX + m_phase * deltaX + decalIndic - 2, startY + buttonSaveXml.Height + 3);
                    buttonSaveCsv.Visible = true;
                    break;
                // Phase 4 shows no hint. It turns Cancel into RESTART and invalidates the form so
                // the shadows are repainted for the new set of visible controls. Phases outside 0
                // to 4 only get the new background image.
                case 4:
                    buttonSubset.Visible = false;
                    buttonAction.Visible = false;
                    panelAction.Visible = false;
                    buttonCancel.Visible = true;
                    buttonCancel.Text = "RESTART";
                    buttonSaveXml.Visible = true;
                    buttonSaveCsv.Visible = true;
                    FsB.CloseHintsIfActive(this);
                    Invalidate();
                    break;
            };

            ResumeLayout();
        }

        /// <summary>
        /// Puts the action button at column m_phase: startX + m_phase*326 + 47. For phase 2 with
        /// startX 100 that is 799. It also hides the option panel and shows Cancel.
        /// </summary>
        private void buttonActionShowPhase(int startX, int startY)
        {
            buttonAction.Location = new System.Drawing.Point(startX + m_phase * 326 + 47, startY);
            buttonAction.Visible = true;
            panelAction.Visible = false;
            buttonCancel.Visible = true;
        }

        /// <summary>
        /// Loads an image resource into a picture box and makes the box visible. A missing resource
        /// is logged and leaves the box unchanged and its visibility untouched.
        /// </summary>
        void ShowImage(PictureBox control, string resource)
        {
            Image img = (Image)Properties.Resources.ResourceManager.GetObject(resource);
            if (img == null)
            {
                OutputLog.LOG("Resource not found " + resource, OutputLog.LOG_TYPE.ERROR);
                return;
            }

            if (control.Image != null)
            {
                control.Image.Dispose();
            }
            control.Image = img;

            control.Visible = true;
        }

        /// <summary>
        /// Either resource name may be null. When both load, a merged copy is shown and the two
        /// sources are disposed; when only one loads, it is shown as is. The method logs and
        /// returns without changes only when neither loads.
        /// </summary>
        void ShowImage(PictureBox control, string resource1, string resource2)
        {
            Bitmap img1 = null;
            Bitmap img2 = null;

            if (resource1 != null)
            {
                img1 = (Bitmap)Properties.Resources.ResourceManager.GetObject(resource1);
            }
            
            if (resource2 != null)
            {
                img2 = (Bitmap)Properties.Resources.ResourceManager.GetObject(resource2);
            }

            if (img1 == null && img2 == null)
            {
                OutputLog.LOG("One of the resources not found: '" + resource1 + "' or '" + resource2 + "'", OutputLog.LOG_TYPE.ERROR);
                return;
            }

            // The previous image is disposed and cleared before assignment, so the box never keeps
            // a disposed image while the new one is built.
            if (control.Image != null)
            {
                control.Image.Dispose();
            }
            control.Image = null;
            
            if (img1 != null && img2 != null)
            {
                control.Image = mergeBitmaps(img1, img2);
                img1.Dispose();
                img2.Dispose();
            }
            else if (img1 != null)
            {
                control.Image = img1;
            }
            else
            {
                control.Image = img2;
            }

            control.Visible = true;
        }

        /// <summary>
        /// The canvas takes the larger width and the larger height, so 100x40 and 80x60 give
        /// 100x60. bmp2 is drawn first and bmp1 over it, both at the top-left corner. The caller
        /// owns the returned bitmap.
        /// </summary>
        Bitmap mergeBitmaps(Bitmap bmp1, Bitmap bmp2)
        {
            int width = Math.Max(bmp1.Width, bmp2.Width);
            int height = Math.Max(bmp1.Height, bmp2.Height);
            var merged = new Bitmap(width, height);

            using (var g = Graphics.FromImage(merged))
            {
                g.DrawImage(bmp2, 0, 0, bmp2.Width, bmp2.Height);
                g.DrawImage(bmp1, 0, 0, bmp1.Width, bmp1.Height);
            }
            return merged;
        }
        #endregion
        #region Events

        /// <summary>
        /// Draws soft shadows under each visible control in shadowControls, using the reusable
        /// bitmap m_shadowBmp.
        /// </summary>
        private void panelProcess_Paint(object sender, PaintEventArgs e)
        {
            //                              ######### DRAW SHADOW #########

            if ((m_shadowBmp == null) || (m_shadowBmp.Size != Size))
            {
                // The shadow buffer is kept across paints. It is recreated, and the old one
                // disposed, when it is null or its size differs from Size.
                if (m_shadowBmp != null)
                    m_shadowBmp.Dispose();
                m_shadowBmp = new Bitmap(panelProcess.Width, panelProcess.Height, PixelFormat.Format32bppArgb);
            }

            // Each visible control's outline is offset 2 pixels right and down and rendered into
            // the buffer. DrawShadowSmooth clears the buffer first, so each shadow is drawn onto
            // the panel straight after it is rendered.
            foreach (Control c in shadowControls)
            {
                if (c.Visible)
                {
                    using (GraphicsPath p = new GraphicsPath())
                    {
                        p.AddRectangle(new Rectangle(new System.Drawing.Point(c.Location.X + 2, c.Location.Y + 2), c.Size));
                        DrawShadowSmooth(p, 50, 25, m_shadowBmp);
                    }

                    e.Graphics.DrawImage(m_shadowBmp, new System.Drawing.Point(0, 0));
                }
            }
        }


        /// <summary>
        /// Renders a blurred shadow of gp into dest, replacing its whole content. Pens run from
        /// width radius down to 1 along the same path. Each narrower pen covers a band nearer the
        /// outline and, with SourceCopy, replaces the wider, fainter stroke there instead of
        /// blending with it.
        /// </summary>
        private static void DrawShadowSmooth(GraphicsPath gp, int intensity, int radius, Bitmap dest)
        {
            using (Graphics g1 = Graphics.FromImage(dest))
            {
                g1.Clear(Color.Transparent);
                g1.CompositingMode = CompositingMode.SourceCopy;

                double alpha = 0;
                double delta = 0;
                // Alpha grows quadratically: after k steps it equals deltaIncrement*k*(k-1)/2.
                // With intensity 50 and radius 25, deltaIncrement is 50/25/12.5 = 0.16. The widest
                // pen is fully transparent, and the 1-pixel pen gets 0.16*24*23/2 = 44.16,
                // truncated to 44.
                double deltaIncrement = (double)intensity / (double)radius / (radius / 2d);

                // repeatly expand the border (1 pixel for each iteration)
                // the result is gradually expanded and gradually fainter border
                // ---***======== inner border is darker, outer border is lighter
                // ######========
                for (int i = radius; i > 0; i--)
                {
                    using (Pen p = new Pen(Color.FromArgb((int)alpha, 0, 0, 0), i))
                    {
                        // Round joins keep the rectangle's corners rounded, so the shadow has no
                        // hard corners.
                        p.LineJoin = LineJoin.Round;
                        g1.DrawPath(p, gp);
                    }
                    alpha += delta;
                    delta += deltaIncrement;
                }
            }
        }

        /// <summary>
        /// A resize recentres the phase strip and its buttons, then re-fits the documentation pane
        /// to the kept width m_docWidth.
        /// </summary>
        private void FormArchi_Resize(object sender, EventArgs e)
        {
            showPhase();
            FsB.ResizeDocPane(this, docBrowser, panelDocLeft, panelDocRight, m_docWidth);
        }

        /// <summary>
        /// Input is always unblocked. Reset only happens outside phase 0, and Cancel is hidden only
        /// when reinitialize reports success.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            inputBlock(false);
            if ((m_phase != 0) && reinitialize())
            {
                buttonCancel.Visible = false;
            }
        }

        /// <summary>
        /// Only phase 0 (open a file) and phases 1 and 2 (advance) react. Every other phase ignores
        /// the click.
        /// </summary>
        private void buttonAction_Click(object sender, EventArgs e)
        {
            switch (m_phase)
            {
                case 0:
                    importFile();
                    break;
                case 1:
                case 2:
                    incrementPhase();
                    break;
                case 3:
                case 4:
                case 5:
                case 6:
                default:
                    break;
            }
        }

        /// <summary>
        /// Input is blocked before the XML export starts; the same holds for the CSV export below.
        /// </summary>
        private void buttonSaveXml_Click(object sender, EventArgs e)
        {
            inputBlock(true);
            exportXMLFile();
        }

        private void buttonSaveCsv_Click(object sender, EventArgs e)
        {
            inputBlock(true);
            exportCSVFile();
        }

        /// <summary>
        /// The hints preference is saved immediately, so it persists without any further action.
        /// </summary>
        private void menuHints_Click(object sender, EventArgs e)
        {
            FsB.MasterForm.ArchiHints = menuHints.Checked;
            FsB.MasterForm.SaveArchiSettings();
        }

        /// <summary>
        /// All export-tab handlers return early while m_ignoreEventsOnExportTab is set, or when the
        /// model selection is not of the expected representation type. Here the endpoints flag also
        /// toggles the endpoints panel. Both representation combos are resynced with their handlers
        /// detached, so the resync doesn't write back into the model.
        /// </summary>
        private void checkEndpoints_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ignoreEventsOnExportTab)
                return;

            ArchiRepAPI api = comboModelExp.SelectedItem as ArchiRepAPI;
            if (api == null) return;

            api.EndpointsIncluded = checkEndpoints.Checked;
            panelEndpoints.Visible = checkEndpoints.Checked;
            redisplayApiRepresentation(api, true);
            redisplayEpRepresentation(api, true);
            redisplayOtherExpChoices(api);
            redisplayExportImage(api);
        }

        private void checkApi2Consumer_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ignoreEventsOnExportTab)
                return;

            ArchiRepAPI api = comboModelExp.SelectedItem as ArchiRepAPI;
            if (api == null) return;

            // Checking the box preselects the first relation if none is chosen. The chosen
            // relation type is then stored, and unchecking stores Mute. The relation combo is
            // visible only while the box is checked.
            if (checkApi2Consumer.Checked)
            {
                if (comboApiConsumerRel.SelectedIndex < 0)
                {
                    comboApiConsumerRel.SelectedIndex = 0;
                }
                api.ApiConsumingRel = (comboApiConsumerRel.SelectedItem as ArchiRel).Type;
                comboApiConsumerRel.Visible = true;
            }
            else
            {
                api.ApiConsumingRel = ArchiRelType.Mute;
                comboApiConsumerRel.Visible = false;
            }
            redisplayExportImage(api);
        }

        /// <summary>
        /// A new API element type resyncs the endpoint combo, the other export choices and the
        /// preview, but not comboRepAPI itself, which already shows the choice.
        /// </summary>
        private void comboRepAPI_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_ignoreEventsOnExportTab)
                return;

            ArchiRepAPI api = comboModelExp.SelectedItem as ArchiRepAPI;
            if (api == null) return;

            ArchiElt elt = comboRepAPI.SelectedItem as ArchiElt;
            if (elt == null) return;

            api.RepTypeApi = elt.Type;
            redisplayEpRepresentation(api, true);
            redisplayOtherExpChoices(api);
            redisplayExportImage(api);
        }

        /// <summary>
        /// This mirrors comboRepAPI_SelectedIndexChanged for the endpoint type, resyncing the API
        /// combo instead.
        /// </summary>
        private void comboRepEndpoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_ignoreEventsOnExportTab)
                return;

            ArchiRepAPI api = comboModelExp.SelectedItem as ArchiRepAPI;
            if (api == null) return;

            ArchiElt elt = comboRepEndpoints.SelectedItem as ArchiElt;
            if (elt == null) return;

            api.RepTypeEndpoint = elt.Type;
            redisplayApiRepresentation(api, true);
            redisplayOtherExpChoices(api);
            redisplayExportImage(api);
        }

        /// <summary>
        /// Selects the ApiElementChoice entry whose type matches RepTypeApi, and falls back to the
        /// first entry when none matches. With noEvents, the change handler is detached for the
        /// duration so the selection isn't written back or cascaded.
        /// </summary>
        private void redisplayApiRepresentation(ArchiRepAPI apiRep, bool noEvents=false)
        {
            if (noEvents)
                comboRepAPI.SelectedIndexChanged -= comboRepAPI_SelectedIndexChanged;

            ArchiElt selection = ArchiRepAPI.ApiElementChoice().Find(e => e.Type == apiRep.RepTypeApi);
            if (selection == null)
            {
                comboRepAPI.SelectedIndex = 0;
            }
            else
            {
                comboRepAPI.SelectedItem = selection;
            }

            if (noEvents)
                comboRepAPI.SelectedIndexChanged += comboRepAPI_SelectedIndexChanged;
        }

        /// <summary>
        /// This is the endpoint counterpart, matching RepTypeEndpoint against
        /// EndpointElementChoice.
        /// </summary>
        private void redisplayEpRepresentation(ArchiRepAPI apiRep, bool noEvents=false)
        {
            if (noEvents)
                comboRepEndpoints.SelectedIndexChanged -= comboRepEndpoints_SelectedIndexChanged;

            ArchiElt selection = ArchiRepAPI.EndpointElementChoice().Find(e => e.Type == apiRep.RepTypeEndpoint);
            if (selection == null)
            {
                comboRepEndpoints.SelectedIndex = 0;
            }
            else
            {
                comboRepEndpoints.SelectedItem = selection;
            }

            if (noEvents)
                comboRepEndpoints.SelectedIndexChanged += comboRepEndpoints_SelectedIndexChanged;
        }

        /// <summary>
        /// Stores the chosen endpoint-consuming relation type and redraws the preview.
        /// </summary>
        private void comboEpConsumerRel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_ignoreEventsOnExportTab)
                return;

            ArchiRepAPI api = comboModelExp.SelectedItem as ArchiRepAPI;
            if (api == null) return;

            api.EndpointConsumingRel = (comboEpConsumerRel.SelectedItem as ArchiRel).Type;
            redisplayExportImage(api);
        }

        /// <summary>
        /// Stores the chosen API-consuming relation type and redraws the preview.
        /// </summary>
        private void comboApiConsumerRel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_ignoreEventsOnExportTab)
                return;

            if (comboModelExp.SelectedItem==null)
                return;

            ArchiRepAPI api = comboModelExp.SelectedItem as ArchiRepAPI;
            if (api == null) return;

            api.ApiConsumingRel = (comboApiConsumerRel.SelectedItem as ArchiRel).Type;

            redisplayExportImage(api);
        }

        /// <summary>
        /// Follows the same check-then-preselect pattern as checkApi2Consumer_CheckedChanged, but
        /// for the API's app-to-app relation. Mute stands for no relation.
        /// </summary>
        private void checkApp2AppApi_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ignoreEventsOnExportTab)
                return;

            ArchiRepAPI api = comboModelExp.SelectedItem as ArchiRepAPI;
            if (api == null) return;

            if (checkApp2AppApi.Checked)
            {
                if (comboApp2AppApiRel.SelectedIndex < 0)
                {
                    comboApp2AppApiRel.SelectedIndex = 0;
                }
                api.AddonRelationA2A = (comboApp2AppApiRel.SelectedItem as ArchiRel).Type;
                comboApp2AppApiRel.Visible = true;
            }
            else
            {
                api.AddonRelationA2A = ArchiRelType.Mute;
                comboApp2AppApiRel.Visible = false;
            }
            redisplayExportImage(api);
        }

        private void comboApp2AppApiRel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_ignoreEventsOnExportTab)
                return;

            ArchiRepAPI api = comboModelExp.SelectedItem as ArchiRepAPI;
            if (api == null) return;

            api.AddonRelationA2A = (comboApp2AppApiRel.SelectedItem as ArchiRel).Type;

            redisplayExportImage(api);
        }

        /// <summary>
        /// The connector variant acts only when the model selection is an ArchiRepConnector, and
        /// sets that connector's app-to-app relation.
        /// </summary>
        private void checkApp2AppConn_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ignoreEventsOnExportTab)
                return;

            ArchiRepConnector conn = comboModelExp.SelectedItem as ArchiRepConnector;
            if (conn == null) return;

            if (checkApp2AppConn.Checked)
            {
                if (comboApp2AppConnRel.SelectedIndex < 0)
                {
                    comboApp2AppConnRel.SelectedIndex = 0;
                }
                conn.AddonRelationA2A = (comboApp2AppConnRel.SelectedItem as ArchiRel).Type;
                comboApp2AppConnRel.Visible = true;
            }
            else
            {
                conn.AddonRelationA2A = ArchiRelType.Mute;
                comboApp2AppConnRel.Visible = false;
            }
            redisplayExportImage(conn);
        }

        private void comboApp2AppConnRel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_ignoreEventsOnExportTab)
                return;

            ArchiRepConnector conn = comboModelExp.SelectedItem as ArchiRepConnector;
            if (conn == null) return;

            conn.AddonRelationA2A = (comboApp2AppConnRel.SelectedItem as ArchiRel).Type;

            redisplayExportImage(conn);
        }


        /// <summary>
        /// Applies one app-to-app setting across the current API representation and its connectors.
        /// useA2A picks the first entry of the owner's App2AppRelChoice; otherwise it picks Mute.
        /// The trigger must be the current ApiRep or one of ConnRepList, or errX is thrown. The
        /// trigger itself is never overwritten.
        /// </summary>
        private void propagateApp2AppRelChange(bool useA2A, ArchiRepresentation triggerSource)
        {
            if (triggerSource.IsApiType())
            {
                if (triggerSource != m_exSettingsCurrent.ApiRep) throw new Exception(errX);
                // When the API is the trigger, every connector follows it.
                foreach (ArchiRepConnector conn in m_exSettingsCurrent.ConnRepList)
                {
                    conn.AddonRelationA2A = useA2A ? ArchiRepConnector.App2AppRelChoice()[0].Type : ArchiRelType.Mute;
                }
            }
            else
            {
                if (!m_exSettingsCurrent.ConnRepList.Contains(triggerSource))
                    throw new Exception(errX);

                // When a connector is the trigger, the API and all other connectors follow it.
                m_exSettingsCurrent.ApiRep.AddonRelationA2A = useA2A ? ArchiRepAPI.App2AppRelChoice()[0].Type : ArchiRelType.Mute;
                foreach (ArchiRepConnector conn in m_exSettingsCurrent.ConnRepList)
                {
                    if (conn != triggerSource)
                    {
                        conn.AddonRelationA2A = useA2A ? ArchiRepConnector.App2AppRelChoice()[0].Type : ArchiRelType.Mute;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the invalidated-elements grid.
        /// </summary>
        private void buttonRefreshIE_Click(object sender, EventArgs e)
        {
            redisplayInvalidatedEltsGrid();
        }

        /// <summary>
        /// Rebuilds the invalidated-relations grid.
        /// </summary>
        private void buttonRefreshIR_Click(object sender, EventArgs e)
        {
            redisplayInvalidatedRelsGrid();
        }

        /// <summary>
        /// The start button shows the built-in documentation for this form. The other four open
        /// scenario pages 1 to 4 under a fixed base address, and any other sender does nothing.
        /// </summary>
        void buttonDoc_Click(object sender, EventArgs e)
        {
            string url = "https://files.vendor.example/videos/";
            if (sender == buttonDocStart)
            {
                Doc.SET_OUTPUT(docBrowser, Doc.Context.FArchi);
            }
            else if (sender == buttonDoc1)
            {
                docBrowser.Source = new System.Uri(url + "ArchiMate_Scenario1.htm");
            }
            else if (sender == buttonDoc2)
            {
                docBrowser.Source = new System.Uri(url + "ArchiMate_Scenario2.htm");
            }
            else if (sender == buttonDoc3)
            {
                docBrowser.Source = new System.Uri(url + "ArchiMate_Scenario3.htm");
            }
            else if (sender == buttonDoc4)
            {
                docBrowser.Source = new System.Uri(url + "ArchiMate_Scenario4.htm");
            }
        }

        // the bootom tabpanel has been switched (not the collapse of the whole doc pane)
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
        }

        /// <summary>
        /// Does nothing until the browser has a source. Pages whose last URI segment starts with
        /// Soa get side margins of (Width - 1200)/2, so a 1600-pixel form gives 200 each. Other
        /// pages get 20.
        /// </summary>
        private void resizeDocPane()
        {
            if (docBrowser.Source == null)
                return;
            int scapeWidth = docBrowser.Source.Segments.Last().StartsWith("Soa") ? (this.Width - 1200) / 2 : 20;
            // Widths are assigned only when they change, to avoid needless relayouts.
            if (panelDocLeft.Width != scapeWidth)
            {
                panelDocLeft.Width = scapeWidth;
            }
            if (panelDocRight.Width != scapeWidth)
            {
                panelDocRight.Width = scapeWidth;
            }
        }

        private void menuCheckUuids_Click(object sender, EventArgs e)
        {
            // The returned count is the number of UUIDs that had to be generated; zero means
            // nothing was missing.
            int eligible = SoaBrowser.CheckEnsureUuids();
            if (eligible == 0)
            {
                FsB.INFORM("All export UUIDs are present", null);
            }
            else
            {
                FsB.INFORM_WARNING("Needed to generate " + eligible.ToString() + " UUIDs! The database has to be updated!", null);
            }
        }

        private void buttonSubset_Click(object sender, EventArgs e)
        {
            // After the subset is chosen, the workflow advances to the next phase.
            defineSubset(sender, new Action(incrementPhase), true);
        }

        private void menuExportXmlSubset_Click(object sender, EventArgs e)
        {
            // Each menu export first needs a successful reinitialize. It then collapses the
            // dashboard and runs the export once the subset is chosen.
            if (reinitialize())
            {
                splitDashboardCollapsed(true);
                defineSubset(sender, new Action(exportXMLFile), false);
            }
        }

        /// <summary>
        /// Registers onEnable to run when the form is re-enabled. It then opens the agent
        /// multi-select on a portfolio form whose tree shows the Runtime realm for the current
        /// service domain, or the Design realm otherwise.
        /// </summary>
        private void defineSubset(object sender, Action onEnable, bool importing)
        {
            SetInvokeOnEnable(onEnable);
            string currPortFolioName;
            FormRoot form = FsB.MasterForm.EnforceFormWithPortfolio(out currPortFolioName);
            if (m_exSettingsCurrent.Runtime)
            {
                form.EnforceTree(Realm.Runtime, m_exSettingsCurrent.GetServiceDomain());
            }
            else
            {
                form.EnforceTree(Realm.Design, null);
            }
            FormAgentMultiSelect agentSelectForm = FsB.DoMenuSelectAgents(sender, this, true);
            agentSelectForm.SetArchi(m_exSettingsCurrent, importing);
            // When importing, the matched system components and application processes are offered
            // as input agents. Both keys must exist in MatchedComponentElements, because the
            // dictionary indexer throws otherwise.
            if (importing)
            {
                List<AgentEntity> importComponents = new List<AgentEntity>();
                Dictionary<EntityType, List<ArchiElement>> theReconList = ArchiReconciler.MatchedComponentElements;
                foreach (ArchiElement ae in theReconList[EntityType.SystemComponent])
                {
                    importComponents.Add(ae.Entity as AgentEntity);
                }
                foreach (ArchiElement ae in theReconList[EntityType.ApplicationProcess])
                {
                    importComponents.Add(ae.Entity as AgentEntity);
                }
                agentSelectForm.AddArchiInputAgents(importComponents);
            }
            agentSelectForm.Show();
        }

        private void menuExportXmlAll_Click(object sender, EventArgs e)
        {
            // Exports the whole model without subset selection, after a successful reinitialize.
            if (reinitialize())
            {
                splitDashboardCollapsed(true);
                exportXMLFile();
            }
        }

        private void menuExportCsvSubset_Click(object sender, EventArgs e)
        {
            if (reinitialize())
            {
                splitDashboardCollapsed(true);
                defineSubset(sender, new Action(exportCSVFile), false);
            }

        }

        private void menuExportCsvAll_Click(object sender, EventArgs e)
        {
            if (reinitialize())
            {
                splitDashboardCollapsed(true);
                exportCSVFile();
            }

        }

        /// <summary>
        /// Expert mode shows the no-definition tool and the API-connector option. Leaving expert
        /// mode restores the standard export settings.
        /// </summary>
        private void menuSpecial_Click(object sender, EventArgs e)
        {
            bool expertMode = menuSpecial.Checked;
            toolNoDef.Visible = expertMode;
            checkApiConn.Visible = expertMode;

            if (!expertMode)
            {
                enforceStandardExport();
            }
        }

        private void menuA2A_Click(object sender, EventArgs e)
        {
            // The relation combos follow the menu state, even if their checkbox is unchecked.
            bool relsA2A = menuA2A.Checked;
            checkApp2AppConn.Visible = relsA2A;
            checkApp2AppApi.Visible = relsA2A;
            comboApp2AppApiRel.Visible = relsA2A;
            comboApp2AppConnRel.Visible = relsA2A;
            // Switching A2A off mutes the relation on the API and on every connector. The user is
            // told only when at least one of them was not already Mute.
            if (!relsA2A)
            {
                bool someChange = m_exSettingsCurrent.ApiRep.AddonRelationA2A != ArchiRelType.Mute;
                m_exSettingsCurrent.ApiRep.AddonRelationA2A = ArchiRelType.Mute;
                foreach (ArchiRepConnector conn in m_exSettingsCurrent.ConnRepList)
                {
                    someChange |= conn.AddonRelationA2A != ArchiRelType.Mute;
                    conn.AddonRelationA2A = ArchiRelType.Mute;
                }
                if (someChange)
                {
                    FsB.INFORM(@"All A2A relations cleared", null);
                }
            }
        }

        /// <summary>
        /// Each completed navigation re-fits the pane, because margins depend on the page shown.
        /// </summary>
        private void docBrowser_NavigationCompleted(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs e)
        {
            FsB.ResizeDocPane(this, docBrowser, panelDocLeft, panelDocRight, m_docWidth);
        }

        private void docBrowser_NavigationStarting(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs e)
        {
        }

        private void buttonDocWider_Click(object sender, EventArgs e)
        {
            // Width grows by 30 until it is within 10 pixels of the form width; past that, a click
            // only beeps.
            if (m_docWidth >= Width - 10)
            {
                FsB.BEEP();
                return;
            }
            m_docWidth += 30;
            FsB.ResizeDocPane(this, docBrowser, panelDocLeft, panelDocRight, m_docWidth);

        }

        private void buttonDocNarrower_Click(object sender, EventArgs e)
        {
            // Width shrinks by 30 while it is at least 500, so 500 goes to 470 and the next click
            // beeps.
            if (m_docWidth < 500)
            {
                FsB.BEEP();
                return;
            }
            m_docWidth -= 30;
            FsB.ResizeDocPane(this, docBrowser, panelDocLeft, panelDocRight, m_docWidth);

        }

        private void buttonDocBack_Click(object sender, EventArgs e)
        {
            // Browser history is used only when a page exists to go back to.
            if (docBrowser.CanGoBack)
            {
                docBrowser.GoBack();
            }
        }

        private void buttonDocFwd_Click(object sender, EventArgs e)
        {
            // Browser history is used only when a page exists to go forward to.
            if (docBrowser.CanGoForward)
            {
                docBrowser.GoForward();
            }
        }

        #endregion

        /// <summary>
        /// Releases the designer's components container, if one exists, before the base form
        /// disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
