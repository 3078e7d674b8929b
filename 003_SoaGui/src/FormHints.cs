/*
 * Shows a draggable floating dialog with a text label, in one of two modes: a hint with a "do not
 * open" check box tied to the owner's UseHintsWindow flag, or a plain message with a centred OK
 * button. The constructor records the designer sizes of the label and form, which SetText then
 * uses as the lower bounds when it resizes the form around new text. The Close button either
 * closes this form directly or routes through FsB.CloseHintsIfActive. On closing, the current
 * location is handed back to the owner.
 */
using SoaGui.Properties;

using SoaScapeLib;


namespace SoaGui
{
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    public partial class FormHints : FormFloatingDialog
    {
        /// <summary>
        /// Designer label size, used by SetText as the default wrap box for measuring.
        /// </summary>
        private Size m_labelSizeInit;
        /// <summary>
        /// Smallest form size that SetText may shrink to.
        /// </summary>
        private Size m_formSizeMin;
        private readonly bool m_isHint = true;

        public FormHints(FormRoot owner, Point initialLocation, bool isHint = true)
        {
            this.m_owner = owner;
            this.m_offset = initialLocation;
            this.InitializeComponent();

            this.m_isHint = isHint;
            // Message mode: recolours the form, moves the button to the bottom centre and hides
            // the hint check box.
            if (!isHint)
            {
                this.BackColor = Color.LemonChiffon;
                this.buttonCancel.Text = "OK";
                this.buttonCancel.Anchor = AnchorStyles.Bottom;
                this.buttonCancel.BackColor = Color.LemonChiffon;
                Int32 x = (this.Width - this.buttonCancel.Width) / 2;
                this.buttonCancel.Location = new Point(x, this.buttonCancel.Location.Y);
                this.pictureBox1.BackColor = Color.LemonChiffon;
                this.pictureBox1.Image = (Image)Resources.ResourceManager.GetObject("info_32");
                this.checkDoNotOpen.Visible = false;
            }
            else
            {
                // The box is inverted against UseHintsWindow, so a checked box means hints stay
                // closed.
                this.checkDoNotOpen.Checked = !owner.UseHintsWindow;
            }

            this.m_labelSizeInit = new Size(this.labelText.Width, this.labelText.Height);
            this.m_formSizeMin = this.Size;

            // A fixed maximum width with zero height lets the label wrap and grow only downward.
            this.labelText.AutoSize = true;
            this.labelText.MaximumSize = new Size(this.labelText.Width, 0);
        }

        public void CheckDoNotOpenVisible(Boolean visible)
        {
            this.checkDoNotOpen.Visible = visible;
        }

        /// <summary>
        /// A width of zero or less keeps the designer label width as the wrap limit.
        /// </summary>
        public void SetText(String text, Int32 width = -1)
        {
            this.SuspendLayout();

            Size size = new Size(this.m_labelSizeInit.Width, this.m_labelSizeInit.Height);
            if (width > 0)
            {
                size.Width = width;
            }

            // Measures the wrapped text so the label and form can be sized before layout runs.
            Size newLabelSize = TextRenderer.MeasureText(
                text,
                this.labelText.Font,
                size,
                TextFormatFlags.Left | TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl | TextFormatFlags.LeftAndRightPadding);

            this.labelText.MaximumSize = new Size(newLabelSize.Width, 0);
            this.labelText.Text = text;

            // Layout must resume before the label height is read below, or the old height would be
            // used.
            this.ResumeLayout();
            this.Invalidate();

            // For example, a label at Y 70 that is 100 high with a 42-high button gives
            // 70+100+42+40 = 252, raised to the minimum height if smaller.
            Int32 height = this.labelText.Location.Y + this.labelText.Height
                + this.buttonCancel.Height + 40;
            Int32 newWidth = Math.Max(newLabelSize.Width + 30, this.m_formSizeMin.Width);
            Int32 newHeight = Math.Max(height, this.m_formSizeMin.Height);
            this.Size = new Size(newWidth, newHeight);

            // The form width may have changed, so the OK button is centred again.
            if (!this.m_isHint)
            {
                Int32 x = (this.Width - this.buttonCancel.Width) / 2;
                this.buttonCancel.Location = new Point(x, this.buttonCancel.Location.Y);
            }
        }

        private void FormHints_Load(object sender, EventArgs e)
        {
            this.FormFloatingDialog_Load(sender, e);
            this.Icon = FsB.MasterForm.Icon;
        }

        /// <summary>
        /// The designer wires the label to these handlers too, so the form can be dragged by its
        /// text.
        /// </summary>
        private void FormHints_MouseDown(object sender, MouseEventArgs e)
        {
            this.FormFloatingDialog_MouseDown(sender, e);
        }

        private void FormHints_MouseMove(object sender, MouseEventArgs e)
        {
            this.FormFloatingDialog_MouseMove(sender, e);
        }

        private void FormHints_MouseUp(object sender, MouseEventArgs e)
        {
            this.FormFloatingDialog_MouseUp(sender, e);
        }

        private void checkDoNotOpen_CheckedChanged(Object sender, EventArgs e)
        {
            if (m_owner != null)
            {
                m_owner.UseHintsWindow = !this.checkDoNotOpen.Checked;
            }
        }

        /// <summary>
        /// In hint mode the owner is activated again after the hints window is closed.
        /// </summary>
        private void buttonCancel_Click(Object sender, EventArgs e)
        {
            if (!this.m_isHint)
            {
                this.Close();
            }
            else
            {
                if (m_owner == null)
                {
                    FsB.CloseHintsIfActive(null);
                }
                else
                {
                    FsB.CloseHintsIfActive(m_owner);
                    m_owner.Activate();
                }
            }
        }

        private void FormHints_Activated(Object sender, EventArgs e)
        {
        }

        private void FormHints_Shown(Object sender, EventArgs e)
        {
            this.SetTimerForOwner(50);

        }

        private void FormHints_Deactivate(Object sender, EventArgs e)
        {
        }

        private void FormHints_FormClosing(Object sender, FormClosingEventArgs e)
        {
            try
            {
                // The owner may already be gone while the application shuts down, so nothing is
                // saved then.
                if (this.m_owner == null || this.m_owner.IsDisposed
                    || this.m_owner.Disposing)
                {
                    return;
                }

                this.m_owner.SetHintsOffset(this.Location);
            }
            catch (Exception ex)
            {
                // Exceptions are logged rather than thrown so that closing is not interrupted.
                OutputLog.PROCESS_EXCEPTION("Error in FormHints_FormClosing", ex, false);
            }
        }
    }
}
