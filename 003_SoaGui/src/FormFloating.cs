using System.Runtime.Versioning;

namespace SoaGui
{
    /// <summary>
    /// Borderless window that floats over its owner form: it opens at m_offset from the owner (or
    /// at the owner's default popup place), can be dragged, and once SetTimerForOwner has run it
    /// follows the owner's moves, hides while the owner is minimised and closes with it.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class FormFloatingDialog : FormDraggable
    {
        protected FormRoot m_owner;
        protected Control m_target;
        private System.Windows.Forms.Timer m_ownerTimer;
        private Point m_ownerLocation;

        public FormFloatingDialog()
        {
        }

        /// <summary>
        /// target is the control the window works on (searched, selected from); it may be null.
        /// </summary>
        public FormFloatingDialog(Control target, FormRoot owner)
        {
            m_target = target;
            m_owner = owner;
        }

        /// <summary>
        /// m_offset is relative to the owner; with no offset the owner's default popup place is
        /// used, and with no owner the offset is taken as a screen position.
        /// </summary>
        protected void FormFloatingDialog_Load(object sender, EventArgs e)
        {
            placeAt(m_owner == null ? m_offset
                  : m_offset.IsEmpty ? FsB.DefaultPopupLocation(m_owner)
                  : new Point(m_owner.Left + m_offset.X, m_owner.Top + m_offset.Y));
        }

        protected void placeAt(Point location)
        {
            StartPosition = FormStartPosition.Manual;
            Location = location;
        }

        protected void FormFloatingDialog_MouseDown(object sender, MouseEventArgs e) => Surface_MouseDown(sender, e);
        protected void FormFloatingDialog_MouseMove(object sender, MouseEventArgs e) => Surface_MouseMove(sender, e);
        protected void FormFloatingDialog_MouseUp(object sender, MouseEventArgs e) => Surface_MouseUp(sender, e);

        /// <summary>
        /// Checks the owner every intervalMs milliseconds. A second call keeps the running timer.
        /// </summary>
        protected void SetTimerForOwner(int intervalMs = 50)
        {
            if (m_owner == null || m_ownerTimer != null)
                return;
            m_ownerLocation = m_owner.Location;
            m_ownerTimer = new System.Windows.Forms.Timer { Interval = intervalMs };
            m_ownerTimer.Tick += ownerTimer_Tick;
            m_ownerTimer.Start();
        }

        private void ownerTimer_Tick(object sender, EventArgs e)
        {
            if (IsDisposed)
                return;
            if (m_owner.IsDisposed || m_owner.Disposing)
            {
                m_ownerTimer.Stop();
                Close();
                return;
            }
            bool ownerMinimised = m_owner.WindowState == FormWindowState.Minimized || !m_owner.Visible;
            if (ownerMinimised == Visible)
                Visible = !ownerMinimised;
            if (!ownerMinimised && m_owner.Location != m_ownerLocation)
            {
                Location = new Point(Left + m_owner.Left - m_ownerLocation.X, Top + m_owner.Top - m_ownerLocation.Y);
                m_ownerLocation = m_owner.Location;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_ownerTimer != null)
            {
                m_ownerTimer.Dispose();
                m_ownerTimer = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Floating window that works on a control: it opens just below that control, or like a
    /// floating dialog when it has none or the control is a whole form.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class FormFloatingControl : FormFloatingDialog
    {
        public FormFloatingControl()
        {
        }

        public FormFloatingControl(Control target, FormRoot owner) : base(target, owner)
        {
        }

        protected void FormFloatingControl_Load(object sender, EventArgs e)
        {
            if (m_target == null || m_target.IsDisposed || m_target is Form)
                FormFloatingDialog_Load(sender, e);
            else
                placeAt(m_target.PointToScreen(new Point(m_offset.X, m_target.Height + m_offset.Y)));
        }

        protected void FormFloatingControl_MouseDown(object sender, MouseEventArgs e) => Surface_MouseDown(sender, e);
        protected void FormFloatingControl_MouseMove(object sender, MouseEventArgs e) => Surface_MouseMove(sender, e);
        protected void FormFloatingControl_MouseUp(object sender, MouseEventArgs e) => Surface_MouseUp(sender, e);
    }
}
